/*
 * Runs the main menu: every menu object carries this script, and OnMouseUp dispatches on the
 * object's name to start a game, toggle settings, quit or open a link. OnGUI draws a centered
 * settings panel while showSettings is set. Its Accept button applies the chosen resolution and
 * volume and saves the volume to PlayerPrefs. OnGUI also draws an about panel while showAbout is
 * set. On non-iPhone platforms, Start restores the stored native size and volume.
 */
using UnityEngine;
using System.Collections;

public class guiB_start : MonoBehaviour {

public Touch currentTouch;
public GameObject FadeOut;

public Texture2D bgImage;
public Texture2D abImage;
public GUISkin gSkin;
public bool settings;
public int resSlider;
public string resDesc;
public bool isFullScreen;
public int globalVolume;
public float tempVol;

public string rateURL = "https://itunes.apple.com/us/app/krog/idAPP_STORE_ID";

public string siteURL = "http://www.gamesite.example";


public bool showAbout;
public int nativeWidth;
public int nativeHeight;

public bool showSettings;


/// <summary>
/// Reads the monitor's current resolution into the native fields and saves it, for the Max option.
/// </summary>
void CurrentResIsMax() {
	nativeWidth = Screen.currentResolution.width;
	PlayerPrefs.SetInt("nativeWidth", nativeWidth);
	nativeHeight = Screen.currentResolution.height;
	PlayerPrefs.SetInt("nativeHeight", nativeHeight);
	}
	
void Start() {

	if(Application.platform != RuntimePlatform.IPhonePlayer) {
		nativeWidth = PlayerPrefs.GetInt("nativeWidth");
		nativeHeight = PlayerPrefs.GetInt("nativeHeight");
		// Check for volume and set it
		if(PlayerPrefs.GetInt("volume") == 0) {
			PlayerPrefs.SetInt("volume", 100);
			tempVol = globalVolume;
			AudioListener.volume = tempVol / 100;
		}
		if(PlayerPrefs.GetInt("volume") != null) {
			globalVolume = PlayerPrefs.GetInt("volume");
			tempVol = globalVolume;
			AudioListener.volume = tempVol / 100;
		}
	}
 

}

void OnGUI() {

	GUI.skin = gSkin;
	
	
	if(showSettings) {
	
			// A 500x500 group centered on screen; at 1024 pixels wide its left edge is 512-250 =
			// 262.
			GUI.BeginGroup(new Rect (Screen.width /2 - 250, Screen.height  /2 - 250, 500, 500), bgImage);

				// The cast truncates the slider value, so 0 to 1.99 becomes 0 or 1, and only the
				// far right end gives 2.
				resSlider = (int)GUI.HorizontalSlider(new Rect (100, 150, 300, 30), resSlider, 0, 2);
				if(resSlider == 0)
					resDesc = "Resolution : 800x600";
				if(resSlider == 1)
					resDesc = "Resolution : 1024x768";
				if(resSlider == 2)
					resDesc = "Resolution : Max";
					
					GUI.Label(new Rect (100, 200, 300, 30), "" + resDesc);
				isFullScreen = GUI.Toggle(new Rect(100, 230, 300, 50), isFullScreen, "Fullscreen");
				
				// Volume is kept as a percentage from 1 to 100 and is divided by 100 when applied
				// to AudioListener.
				globalVolume = (int)GUI.HorizontalSlider(new Rect (100, 285, 300, 30), globalVolume, 1, 100);
				GUI.Label(new Rect (150, 325, 300, 30), "Music/SFX Volume: " + globalVolume + "%");
				
				tempVol = globalVolume;
				
				
				if(GUI.Button(new Rect (100, 375, 150, 40), "Accept")) {
					showSettings = false;
					if(resSlider == 0)
						Screen.SetResolution(800, 600, isFullScreen);
					if(resSlider == 1)
						Screen.SetResolution(1024, 768, isFullScreen);
					if(resSlider == 2) {
									// Get Max again, from 0 to the native
									Screen.SetResolution(800, 600, false);
									CurrentResIsMax();
									Screen.SetResolution(nativeWidth, nativeHeight, isFullScreen);
									}
					
					// Set Volume
					AudioListener.volume = tempVol / 100;
					
					// Save Volume
					PlayerPrefs.SetInt("volume", globalVolume);
					
					
				}
				
				if(GUI.Button(new Rect (250, 375, 150, 40), "Cancel"))
						showSettings = false;
					
			GUI.EndGroup();
		}
		
		if(showAbout) {
	
			GUI.BeginGroup(new Rect (Screen.width /2 - 250, Screen.height  /2 - 250, 500, 500), abImage);

		if(GUI.Button(new Rect (175, 310, 150, 40), "Okay"))
						showAbout = false;
					
			GUI.EndGroup();
		}
	

}

void OnMouseUp() {
 
 	StartCoroutine(DoThis());
 
 }
 
 
 
 IEnumerator DoThis() {
 
 // The same new-game reset that the continue button performs when nothing is saved.
 if(gameObject.name == "menuNew") {
	collider.enabled = false;
	Instantiate(FadeOut, new Vector3(0.5f, 0.5f, 5), Quaternion.Euler(0, 0, 0));
	yield return new WaitForSeconds(2.0f);
	ClickToMove.krogColor = "gray";
	PlayerPrefs.SetInt("currentLevel", 1);
	PlayerPrefs.SetInt("eggsRescued", 0);
	Application.LoadLevel(1);
	}
 
	if(gameObject.name == "menuSettings") {
			showSettings = !showSettings;
			}

	if(gameObject.name == "menuExit") {
			Application.Quit();
			}

	
	if(gameObject.name == "menuAbout") {
			Application.OpenURL(siteURL);
			}


	if(gameObject.name == "menuRate") {
			Application.OpenURL(rateURL);
			}
 }
}
