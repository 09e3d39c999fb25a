/*
 * Sizes a GUITexture to a 4:3 box that fills the screen height and centers it on its anchor,
 * shifted by xOffs and yOffs. It reruns on every OnGUI call, so it follows resolution changes.
 */
using UnityEngine;

public class menuCenter : MonoBehaviour {

public bool fill;
public bool overFill;

public int xOffs = 0;
public int yOffs = 0;

public bool aCenter;
public bool aLeft;
public bool aRight;
public bool aBottom;
public bool aTop;
public float percentageY;
public float percentageX;

void OnGUI() {
DoIt();
}

void Start() {
DoIt();
}

void DoIt() {

	// Get the screen width and then do the math
	float scrWidth;
	// At a height of 768, the width is 1023.7 and x becomes -511.9 plus xOffs.
	scrWidth = Screen.height * 1.333f;
	
		// pixelInset is a struct copy, so each change must be written back.
		Rect inset = guiTexture.pixelInset;
		inset.width = scrWidth;
		guiTexture.pixelInset = inset;
	
	float scrHeight;
	scrHeight = Screen.height;
		
		inset = guiTexture.pixelInset;
		inset.height = scrHeight;
		guiTexture.pixelInset = inset;

		// Center our texture
		float xPos;
		xPos = (-guiTexture.pixelInset.width / 2 + (xOffs));
		
		inset = guiTexture.pixelInset;
		inset.x = xPos;
		guiTexture.pixelInset = inset;
		
		float yPos;
		yPos = (-guiTexture.pixelInset.height / 2 + (yOffs));
		
		inset = guiTexture.pixelInset;
		inset.y = yPos;
		guiTexture.pixelInset = inset;

}
}
