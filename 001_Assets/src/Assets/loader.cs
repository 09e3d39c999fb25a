/*
 * Shows the screen between levels. Start reads the saved level index and fills gameLevels with
 * scene names by index. OnGUI draws share buttons and an official-page link. Once delayTime (10
 * seconds by default) has passed, it also draws Continue and Main Menu buttons. Continue loads
 * gameLevels[nextLevel], so the stored currentLevel also serves as an index into this table.
 */
using UnityEngine;

public class loader : MonoBehaviour {

	public string[] gameLevels;

	public AsyncOperation async;
	public float adHeight;
	public float adWidth;
	public int nextLevel;
	
	public GUISkin inGameSkin;
	
	public int thisLevel;
	
	public float delayTime = 10;
	public float delayTimer;
	

	
	public Texture2D boxFill;
	
	public string rateURL = "https://itunes.apple.com/us/app/krog/idAPP_STORE_ID";

	public GUITexture border;

	
	public GameObject fadeOut;
	public GameObject fadeObj;
	
	public Texture2D shareFB;
	public Texture2D shareTW;

	public string facebookURL;
	public string twitterURL;

void Start () {

	shareFB = Resources.Load("Textures_UI/shareFacebook") as Texture2D;
	shareTW = Resources.Load("Textures_UI/shareTwitter") as Texture2D;

	fadeOut = (GameObject)Resources.Load("fadeOut",typeof(GameObject));
	delayTimer = Time.time + delayTime;

	Resources.UnloadUnusedAssets();

// Set up game data
	nextLevel = PlayerPrefs.GetInt("currentLevel");
	// currentLevel holds the next level, so the finished level is one lower; a saved 6 gives
	// thisLevel 5.
	thisLevel = nextLevel - 1;
	
// Set game data
    gameLevels[0] = "MenuScreen";
	gameLevels[1] = "Act1_introscene";
    gameLevels[2] = "Act1_castlegarden";
    gameLevels[3] = "Act1_crystalroom";
    gameLevels[4] = "Act1_castletutorialdialog";
    gameLevels[5] = "Act1_castletutorial";
    gameLevels[6] = "Act1_warehouse1";
    gameLevels[7] = "Act1_warehouse2";
    gameLevels[8] = "Act1_cursorconfrontation";
    gameLevels[9] = "Act1_cursorfight";
    gameLevels[10] = "Act1_warehouse3";
    gameLevels[11] = "Act1_warehouse4";
    gameLevels[12] = "Act1_discovercorruption";
    gameLevels[13] = "Act2_cursorfiche";
    gameLevels[14] = "Act2_confrontdarkkrog";
    gameLevels[15] = "Act2_confrontdarkkrog1";
    gameLevels[16] = "Act2_confrontdarkkrog2";
    gameLevels[17] = "Act2_cursorVdarkKrog";
    gameLevels[18] = "Act2_final";

}


void OnGUI() {

	facebookURL = "http://www.studio.example/krog/fbshare.html";
	twitterURL = "http://www.studio.example/krog/twshare.html";
	
	GUI.skin = inGameSkin;
	
	// Every rect scales with Screen.width, so the layout keeps its proportions; at 1000 pixels
	// wide each share button is 170 pixels square.
	if(GUI.Button(new Rect(Screen.width*.05f, Screen.width*.125f, Screen.width*.17f, Screen.width*.17f), shareFB)) {
		PlayerPrefs.SetInt("promptedToRate", 1);
		Application.OpenURL(facebookURL);
		}

	if(GUI.Button(new Rect(Screen.width*.05f, Screen.width*.3f, Screen.width*.17f, Screen.width*.17f), shareTW)) {
		PlayerPrefs.SetInt("promptedToRate", 1);
		Application.OpenURL(twitterURL);
		}
	
	// Until delayTimer passes, the navigation buttons stay hidden and a countdown button shows in
	// their place.
	if(Time.time > delayTimer) {
		if(GUI.Button(new Rect(Screen.width*.95f-Screen.width*.3f, Screen.width*.1f,Screen.width*.3f, Screen.width*.125f), "Continue"))
		Application.LoadLevel(gameLevels[nextLevel]); 
		if(GUI.Button(new Rect(Screen.width*.95f-Screen.width*.3f, Screen.width*.225f,Screen.width*.3f, Screen.width*.125f), "Main Menu")) {
		fadeObj = Instantiate(fadeOut, new Vector3(0.5f, 0.5f, 0.5f), Quaternion.identity) as GameObject;
		Application.LoadLevel("MenuScreen"); 
		}
	}
	
	if(GUI.Button(new Rect(Screen.width*.95f-Screen.width*.3f, Screen.width*.35f,Screen.width*.3f, Screen.width*.125f), "Official Page"))
		Application.OpenURL("http://www.gamesite.example");
	
	// The countdown is rounded and then increased by 1, so 3.4 seconds left shows "Please wait 4",
	// and the display never reaches 0.
	if(Time.time < delayTimer) 
	GUI.Button(new Rect(Screen.width*.95f-Screen.width*.3f, Screen.width*.125f,Screen.width*.3f, Screen.width*.17f), "Please wait "+ (Mathf.Round(delayTimer - Time.time) +1));
	
	// Labels the finished level as thisLevel-1, two below the saved index.
	GUI.Label(new Rect(0,0,Screen.width, Screen.width/8), "Level " + (thisLevel-1) + " complete!");
    
}
}
