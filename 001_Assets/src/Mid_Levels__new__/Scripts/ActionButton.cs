/*
 * Drives an on-screen GUITexture button that starts and stops the player's drink. buttonImages
 * holds three states: index 0 while hidden, 1 ready while inPool, and 2 while drinking. OnGUI
 * shows or hides the button according to inPool and draws a progress bar during the "drinkpool"
 * animation. Touches, the mouse and joystick button 1 call KrogAction to start and StopDrink to
 * end, and both of these also send "Control" to the camera.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ActionButton : MonoBehaviour {
	public Texture2D[] buttonImages;
	public int ImageSize;
	public GameObject target;
	public ClickToMove krog;
	public Touch currentTouch;
	public bool inPool;
	public Texture2D BarFG;
	public Texture2D BarBG;
	public float drinkStart;
	public float drinkTime;
	public GUITexture thisGUITexture;
	public GameObject theCamera;
	
	public ActionButton () {
		ImageSize = 256;
	}
	
	public void Start () {
		theCamera = GameObject.Find("Camera");
		thisGUITexture = (GetComponent(typeof(GUITexture)) as GUITexture);
		thisGUITexture.enabled = false;
		// GUITexture positions are in viewport units, so this centres the button on screen.
		transform.position = new Vector3(0.5f, 0.5f, 1);
		target = GameObject.FindWithTag("Player");
		krog = (target.GetComponent(typeof(ClickToMove)) as ClickToMove);
		PlaceButton();
	}
	
	public void Update () {
		if (thisGUITexture.enabled) {
			for (var i = 0; i < Input.touchCount; i++) {
				currentTouch = Input.touches[i];
				if ((currentTouch.phase == TouchPhase.Began)) {
					if (guiTexture.HitTest(currentTouch.position)) {
						KrogAction();
					}
				}
				if ((currentTouch.phase == TouchPhase.Ended)) {
					// A lifted touch ends drinking even if it began elsewhere, as long as the
					// animation is playing or the player is in the pool.
					if (target.animation.IsPlaying("drinkpool") || (inPool == true)) {
						StopDrink();
					}
				}
			}
			if (Input.GetKeyUp(KeyCode.Joystick1Button1)) {
				if (target.animation.IsPlaying("drinkpool") || (inPool == true)) {
					StopDrink();
				}
			}
			if ((Input.GetKeyDown(KeyCode.Joystick1Button1) && (guiTexture.texture == buttonImages[1]))) {
				if (!((krog.Health <= 0))) {
					KrogAction();
				}
			}
		}
	}
	
	public void OnMouseDown () {
		KrogAction();
	}
	
	public void OnMouseUp () {
		StopDrink();
	}
	
	public void OnGUI () {
		if ((inPool != true)) {
			thisGUITexture.enabled = false;
			guiTexture.texture = buttonImages[0];
		}
		if ((inPool == true)) {
			thisGUITexture.enabled = true;
			float tX = ((Screen.width / 2) - 50);
			float tY = ((Screen.height / 2) + 50);
			if (target.animation.IsPlaying("drinkpool")) {
				GUI.DrawTexture(new Rect(tX, tY, 100, 20), BarBG);
				// The bar fills at 40 pixels per second of drinkTime and caps at 100 pixels, so it
				// is full after 2.5 seconds.
				GUI.DrawTexture(new Rect(tX, tY, Mathf.Clamp((drinkTime * 40), 0, 100), 20), BarFG);
			}
			if ((guiTexture.texture == buttonImages[0])) {
				guiTexture.texture = buttonImages[1];
			}
		}
		if ((guiTexture.texture == buttonImages[2])) {
			drinkTime = (Time.time - drinkStart);
		}
	}
	
	public void PlaceButton () {
		// The button side is a quarter of the screen width, offset by 30% of that. On a 1024-wide
		// screen, this gives 256 pixels placed at 76.8, 76.8.
		ImageSize = (Screen.width / 4);
		var inset = guiTexture.pixelInset;
		inset.width = ImageSize;
		inset.height = ImageSize;
		inset.x = (ImageSize * 0.3f);
		inset.y = (ImageSize * 0.3f);
		guiTexture.pixelInset = inset;
	}
	
	public void KrogAction () {
		theCamera.SendMessage("Control", true);
		// Only the ready image starts a drink, so repeated presses while drinking do nothing.
		if ((guiTexture.texture == buttonImages[1])) {
			if (!((krog.Health <= 0))) {
				guiTexture.texture = buttonImages[2];
				krog.dontMove = true;
				krog.DrinkPool();
			}
		}
	}
	
	public void StopDrink () {
		theCamera.SendMessage("Control", false);
		if ((inPool == true)) {
			guiTexture.texture = buttonImages[1];
			target.audio.Stop();
		}
		if ((inPool != true)) {
			guiTexture.texture = buttonImages[0];
		}
		if ((krog.Health <= 0) != true) {
			target.animation.Play("idle");
		}
		// While ClickToMove.Dashing is true, dontMove and krogBusy are left as they were.
		if (!ClickToMove.Dashing) {
			krog.dontMove = false;
			krog.krogBusy = false;
		}
	}
	
	public void Main () {
	
	}
}
