/*
 * Fades a full-screen GUITexture by its alpha: after delay seconds Init sets go and resets alpha,
 * then Update raises alpha from 0 toward 1 for fadeType out or lowers it from 1 for fadeType in.
 * Alpha moves by twice deltaTime each frame, about half a second in all, or once deltaTime when
 * slow is set on a fade in; other fadeType values do nothing.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class FadeInOut : MonoBehaviour
{
	public string fadeType;
	public bool go;
	public bool slow;
	public float delay;
	public FadeInOut()
	{
		delay = 0.2f;
	}

	public virtual void Start()
	{
		StartCoroutine(Init());
	}

	public virtual void Awake()
	{
		StartCoroutine(Init());
	}

	public virtual IEnumerator Init()
	{
		Resources.UnloadUnusedAssets();
		yield return new WaitForSeconds(delay);
		go = true;
		if (fadeType == "out")
		{
			Color color = guiTexture.color;
			color.a = 0;
			guiTexture.color = color;
			// A GUITexture's position is in viewport units, so 0.5, 0.5 centres it; z orders it
			// against other GUI elements.
			transform.position = new Vector3(0.5f, 0.5f, 50);
		}
		if (fadeType == "in")
		{
			Color color = guiTexture.color;
			color.a = 1;
			guiTexture.color = color;
		}
	}

	public virtual void Update()
	{
		if (fadeType == "out")
		{
			if (go == true)
			{
				if (!(guiTexture.color.a >= 1))
				{
					float alpha = guiTexture.color.a + Time.deltaTime * 2;
					Color color = guiTexture.color;
					color.a = alpha;
					guiTexture.color = color;
				}
			}
		}
		if (fadeType == "in")
		{
			if (go == true)
			{
				if (!(guiTexture.color.a <= 0))
				{
					if (slow)
					{
						float alpha = guiTexture.color.a - Time.deltaTime;
						Color color = guiTexture.color;
						color.a = alpha;
						guiTexture.color = color;
					}
					if (!slow)
					{
						float alpha = guiTexture.color.a - Time.deltaTime * 2;
						Color color = guiTexture.color;
						color.a = alpha;
						guiTexture.color = color;
					}
				}
			}
			// The fade in removes the object once alpha reaches 0 or below; the fade-out branch
			// has no destroy step.
			if (go == true)
			{
				if (!(guiTexture.color.a > 0))
				{
					Destroy(gameObject);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
