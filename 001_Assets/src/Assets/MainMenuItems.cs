/*
 * Runs the main menu: Update raycasts each left-mouse release and passes the hit object's name to
 * the DoThis coroutine, which loads scenes, opens links or toggles panels that OnGUI draws.
 * retriggerDelay is shared: DoThis acts only after it passes, and DoThis and the panel buttons
 * push it one second ahead so one click cannot fire twice.
 */
using UnityEngine;
using System.Collections;

public class MainMenuItems : MonoBehaviour {

public Touch currentTouch;
public Camera myCam;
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

public bool showAbout;
public int nativeWidth;
public int nativeHeight;

public bool showSettings;
public int currentLevel;

public Ray ray;
public RaycastHit hit;

public float retriggerDelay;

public bool showPowerups;

public bool enterLevel;
public string inputText = "text";



void CurrentResIsMax() {
	nativeWidth = Screen.currentResolution.width;
	PlayerPrefs.SetInt("nativeWidth", nativeWidth);
	nativeHeight = Screen.currentResolution.height;
	PlayerPrefs.SetInt("nativeHeight", nativeHeight);
	}
	
void Start() {

	// Reload previous save data, if present
	currentLevel = PlayerPrefs.GetInt("currentLevel");
	
	if(Application.platform != RuntimePlatform.IPhonePlayer) {
		nativeWidth = PlayerPrefs.GetInt("nativeWidth");
		nativeHeight = PlayerPrefs.GetInt("nativeHeight");
		// Check for volume and set it
		if(PlayerPrefs.GetInt("volume") == 0) {
			// A missing key reads as 0, so a first run stores 100, which the next block reads
			// back.
			PlayerPrefs.SetInt("volume", 100);
			tempVol = globalVolume;
			AudioListener.volume = tempVol / 100;
		}
		if(PlayerPrefs.GetInt("volume") != null) {
			globalVolume = PlayerPrefs.GetInt("volume");
			tempVol = globalVolume;
			// Volume is stored as a percent: 50 gives AudioListener.volume 0.5.
			AudioListener.volume = tempVol / 100;
		}
	}
 

}



void OnGUI() {

	GUI.skin = gSkin;
	
	
	// Sized from screen width: at 1024 wide the button is at x 585, y 465, size 341 by 85.
	if(GUI.Button(new Rect(Screen.width/1.75f, Screen.width/2.2f,Screen.width/3, Screen.width/12), "Reset Game Data")) {
		PlayerPrefs.DeleteAll();
		currentLevel = 0;
		}

		if(enterLevel == true) {
		inputText = GUI.TextField(new Rect(10, 10, 200, 40), inputText, 25);
		if(GUI.Button(new Rect(220,10,80,40), "Load"))
			Application.LoadLevel(inputText);
		}
	
	if(showPowerups){
	
		GUI.BeginGroup(new Rect (Screen.width /2 - 250, Screen.height  /2 - 250, 500, 500), bgImage);

			GUI.Label(new Rect (10, 150, 480, 480), "Coming soon: Upgrade Krog and his allies to take more hits, chomp harder, and gain new upgradeable friends and abilities!");
			
					if(GUI.Button(new Rect (175, 275, 150, 40), "Cool!")) {
					// Keeps the click that closes the panel from also triggering a menu object in
					// DoThis.
					retriggerDelay = Time.time + 1;
					showPowerups = false;
	
					}

		GUI.EndGroup();
	
	 }
	
	if(showSettings) {
	
			GUI.BeginGroup(new Rect (Screen.width /2 - 250, Screen.height  /2 - 250, 500, 500), bgImage);
				
				// The slider value is truncated to int and applied to AudioListener only on
				// Accept; Cancel leaves it in globalVolume unapplied and unsaved.
				globalVolume = (int)GUI.HorizontalSlider(new Rect (100, 285, 300, 30), globalVolume, 1, 100);
				GUI.Label(new Rect (150, 325, 300, 30), "Music/SFX Volume: " + globalVolume + "%");
				
				tempVol = globalVolume;
				
				
				if(GUI.Button(new Rect (100, 375, 150, 40), "Accept")) {
					retriggerDelay = Time.time + 1;
					showSettings = false;
					
					// Set Volume
		
					AudioListener.volume = tempVol / 100;
					
					// Save Volume
					PlayerPrefs.SetInt("volume", globalVolume);
					
					
				}
				
				if(GUI.Button(new Rect (250, 375, 150, 40), "Cancel")){
					retriggerDelay = Time.time + 1;
					showSettings = false;
					}
		GUI.EndGroup();
		}
		


}

void Update() {

 // Clicks still pass through while the powerups panel is open; only the settings panel blocks
 // them.
 if (Input.GetMouseButtonUp(0) &&  showSettings==false) { 
 
     ray = myCam.ScreenPointToRay (Input.mousePosition);
        
      if (Physics.Raycast( ray.origin, ray.direction, out hit )) {

	      // Any collider but Plane counts as a menu item, and its name picks the action in DoThis.
	      if(hit.collider.name != "Plane") {
	      
	      	StartCoroutine(DoThis(hit.collider.name));
  	      	print(hit.collider.name + Time.time);
         	}

      }
      
     
 }
 
 }
 
 
 
 IEnumerator DoThis(string hit) {

 	if(Time.time > retriggerDelay) {
 	
 	retriggerDelay = Time.time + 1;
 
	if(hit == "menuContinue") {
		// A currentLevel of 0, which is what a missing key reads as, starts the intro scene with a
		// gray krogColor; any other value goes through Loader.
		if(currentLevel == null || currentLevel == 0) {
	
			// The one-second wait lets FadeOut play before the scene loads.
			Instantiate(FadeOut, new Vector3(0.5f, 0.5f, 5), Quaternion.Euler(0, 0, 0));
			yield return new WaitForSeconds(1.0f);
			ClickToMove.krogColor = "gray";
			Application.LoadLevel("Act1_introscene");
		
		}
		
		if(currentLevel != null && currentLevel != 0) {
			Instantiate(FadeOut, new Vector3(0.5f, 0.5f, 5), Quaternion.Euler(0, 0, 0));
			yield return new WaitForSeconds(1.0f);
			Application.LoadLevel("Loader");
			}
		
		}

	
	if(hit == "menuExit") {
			Application.Quit();
			}

	
	if(hit == "menuAbout") {
			Application.OpenURL("http://www.gamesite.example/");
			}


			
	if(hit == "menuPowerups") {
		showPowerups = !showPowerups;
		}
			
	
	if(hit == "menuRate") {
			Application.OpenURL("https://itunes.apple.com/us/app/krog/idAPP_STORE_ID");
			}
	
	if(hit == "menuRoam") {
		enterLevel = true;
 		}
	
 
 }
 
	// Sits outside the delay check, so it toggles on every hit.
	if(hit == "menuSettings") {
			showSettings = !showSettings;
			}

}






IEnumerator OldRoam() {


 			Instantiate(FadeOut, new Vector3(0.5f, 0.5f, 5), Quaternion.Euler(0, 0, 0));
 			yield return new WaitForSeconds(1.0f);
 			int ranNum;
 			// Integer Range excludes the max, so ranNum is 0 or 1 with equal odds.
 			ranNum = Random.Range(0, 2);
	
			if(ranNum == 0)
 			Application.LoadLevel("Random1");
		
 			if(ranNum == 1)
 			Application.LoadLevel("Random2");
 			
			}
}
