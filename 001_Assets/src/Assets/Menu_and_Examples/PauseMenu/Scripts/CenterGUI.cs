/*
 * Sizes and positions the GUITexture on this object relative to the screen, reapplying the rules
 * at Start and on every OnGUI pass so it follows resolution changes. The flags run in a fixed
 * order, and each step overwrites what earlier steps set.
 */
using System;
using UnityEngine;

[Serializable]
public class CenterGUI : MonoBehaviour
{
	public bool fill;

	public bool overFill;

	public int xOffs;

	public int yOffs;

	public bool aCenter;

	public bool aLeft;

	public bool aRight;

	public bool aBottom;

	public bool aTop;

	public float percentageY;

	public float percentageX;

	public virtual void OnGUI()
	{
		DoIt();
	}

	public virtual void Start()
	{
		DoIt();
	}

	public virtual void DoIt()
	{
		Rect inset;
		// Fill and overFill both set the size. When both are on, overFill's 110% size wins because
		// it runs second.
		if (fill)
		{
			inset = guiTexture.pixelInset;
			inset.width = Screen.width;
			inset.height = Screen.height;
			guiTexture.pixelInset = inset;
		}
		if (overFill)
		{
			inset = guiTexture.pixelInset;
			inset.width = Screen.width * 1.1f;
			inset.height = Screen.height * 1.1f;
			guiTexture.pixelInset = inset;
		}
		// Centering reads the current width, so it has to follow the size steps. For example,
		// width 800 and xOffs 10 give x = -390.
		if (aCenter)
		{
			inset = guiTexture.pixelInset;
			inset.x = -inset.width / 2 + xOffs;
			inset.y = -inset.height / 2 + yOffs;
			guiTexture.pixelInset = inset;
		}
		if (aLeft)
		{
			inset = guiTexture.pixelInset;
			inset.x = Screen.width / -2;
			guiTexture.pixelInset = inset;
		}
		if (aRight)
		{
			inset = guiTexture.pixelInset;
			// With Screen.width 800 and width 200, x = 400 - 200 = 200, which puts the right edge
			// on the screen edge. Screen.width / 2 is integer division.
			inset.x = Screen.width / 2 - inset.width;
			guiTexture.pixelInset = inset;
		}
		if (aTop)
		{
			inset = guiTexture.pixelInset;
			inset.y = Screen.height / 2 - inset.height + 4;
			guiTexture.pixelInset = inset;
		}
		if (aBottom)
		{
			inset = guiTexture.pixelInset;
			inset.y = Screen.height / -2;
			guiTexture.pixelInset = inset;
		}
		// A zero percentage means the rule is unused. A nonzero percentage replaces any alignment
		// above; for example, percentageY 25 on a 600-pixel screen gives y = 150.
		if (percentageY != 0)
		{
			inset = guiTexture.pixelInset;
			inset.y = Screen.height * (percentageY * 0.01f);
			guiTexture.pixelInset = inset;
		}
		if (percentageX != 0)
		{
			inset = guiTexture.pixelInset;
			inset.x = Screen.width * (percentageX * 0.01f);
			guiTexture.pixelInset = inset;
		}
	}

	public virtual void Main()
	{
	}
}
