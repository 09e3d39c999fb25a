/*
 * Pause overlay that freezes game time once delay passes. It slides a wall texture toward a
 * per-menu target and draws either the home menu or the upgrade menu, plus share buttons. Upgrade
 * levels and the mote balance load through InitializeStats and are saved to PlayerPrefs on each
 * purchase. When state is true and delay has passed, it restores time, tells its GameObject to
 * hide the pause, and removes itself.
 */
using UnityEngine;

public partial class inGamePause : MonoBehaviour {
 public GUISkin inGameSkin;
 public Texture2D leftWall;
 public float leftPos = -1024;
 public float desiredLeft = -150;
 public int speed = 4;
 public float delay;
 public bool state;
 public string menu = "home";
 public int attackCost;
 public int healthCost;
 public int speedCost;
 public GameObject cam;
 public Texture2D shareFB;
 public Texture2D shareTW;
 public int pulledAttack;
 public int pulledSpeed;
 public int pulledMaxHealth;
 public int motes;
 public float maxLevel = 5.0f;
 public string facebookURL;
 public string twitterURL;
 public int costFactor = 5;
 void Awake() 
{
 }
 void OnGUI () 
{
 GUI.depth = 100;

 GUI.skin = inGameSkin ;
  GUI.DrawTexture( new Rect( leftPos,0, Screen.width, Screen.width), leftWall);
 if ( menu == "home" )
 {
  // Each menu sets its own slide target as a fraction of screen width, which Update eases leftPos
  // toward.
  desiredLeft = Screen.width * -0.1f;
  Home();
 }

 if ( menu == "upgrade" )
 {
  desiredLeft = Screen.width * -0.05f;
  UpgradeMenu();
 }
 Share();
}
 void Update () 
{
 // Uses unscaled time so the wall keeps sliding while timeScale is 0.
 leftPos = Mathf.Lerp(leftPos, desiredLeft, Time.unscaledDeltaTime * speed);
 if ( Time.time > delay && state == false )
 Time.timeScale = 0;

 // Closing path: unloads unused assets, sends VisiblePause false to this GameObject, and destroys
 // only this component.
 if ( Time.time > delay && state == true )
 {
  Resources.UnloadUnusedAssets();
  SendMessage("VisiblePause", false );
  Destroy( gameObject.GetComponent<inGamePause>());
 }

 if ( state == true )
 Time.timeScale = Mathf.Lerp(Time.timeScale, 1, Time.deltaTime * speed);

 return;
}
 public void UpgradeMenu() 
{
 float offsetWidth = Screen.width * 0.66f;
 Texture2D krogMaxHealthMeter = Resources.Load("Textures_UI/upgradeUI_barframeHealth") as Texture2D;
 Texture2D krogAttackMeter = Resources.Load("Textures_UI/upgradeUI_barframeAttack") as Texture2D;
 Texture2D krogSpeedMeter = Resources.Load("Textures_UI/upgradeUI_barframeSpeed") as Texture2D;
 Texture2D krogAttackBar = Resources.Load("Textures_UI/upgradeUI_attackbar") as Texture2D;
 Texture2D krogMaxHealthBar = Resources.Load("Textures_UI/upgradeUI_healthbar") as Texture2D;
 Texture2D krogSpeedBar = Resources.Load("Textures_UI/upgradeUI_speedbar") as Texture2D;
 Texture2D fillIn = Resources.Load("Textures_UI/upgradeUI_add") as Texture2D;
 Texture2D moteIcon = Resources.Load("Textures_UI/UI_mote") as Texture2D;
 // Bars slide in from the left by level. Level 2 of maxLevel 5 sits at -0.6 × offsetWidth, and
 // level 5 sits at 0, which is full. The frames drawn next cover them.
 GUI.Label( new Rect(offsetWidth * -(1-(pulledAttack / maxLevel)), Screen.height * 0.1f, (offsetWidth * 0.746f), (Screen.width * 0.1f)), krogAttackBar);
 GUI.Label( new Rect(offsetWidth * -(1-(pulledMaxHealth / maxLevel)), Screen.height * 0.3f, (offsetWidth * 0.746f), (Screen.width * 0.1f)), krogMaxHealthBar);
 GUI.Label( new Rect(offsetWidth * -(1-(pulledSpeed / maxLevel)), Screen.height * 0.5f, (offsetWidth * 0.746f), (Screen.width * 0.1f)), krogSpeedBar);
 GUI.Label( new Rect(0, Screen.height * 0.1f, (offsetWidth ), (Screen.width * 0.1f)), krogAttackMeter);
 GUI.Label( new Rect(0, Screen.height * 0.3f, (offsetWidth ), (Screen.width * 0.1f)), krogMaxHealthMeter);
 GUI.Label( new Rect(0, Screen.height * 0.5f, (offsetWidth ), (Screen.width * 0.1f)), krogSpeedMeter);
 // The shown cost is level × costFactor, for example level 2 × 5 = 10 motes.
 GUI.Label ( new Rect (offsetWidth * 0.8f, Screen.height * 0.087f, Screen.width * 0.12f, Screen.width * 0.12f), (pulledAttack * costFactor) + "" );
 GUI.Label ( new Rect (offsetWidth * 0.8f, Screen.height * 0.287f, Screen.width * 0.12f, Screen.width * 0.12f), (pulledMaxHealth * costFactor) + "" );
 GUI.Label ( new Rect (offsetWidth * 0.8f, Screen.height * 0.487f, Screen.width * 0.12f, Screen.width * 0.12f), ( pulledSpeed * costFactor) + "" );
 // The buy button appears only when the player can afford it and the level is below 5, which
 // matches the default maxLevel.
 if ( motes >= pulledAttack * costFactor && pulledAttack < 5 )
 {
  if ( GUI.Button ( new Rect ( offsetWidth, Screen.height * 0.087f, Screen.width * 0.12f, Screen.width * 0.12f), fillIn ))
  {
   PlayerPrefs.SetInt("hasUpgraded", 1);
       // The price is taken at the old level, then the balance and the new level are each written
       // to PlayerPrefs.
       motes = motes - (pulledAttack * costFactor);
   PlayerPrefs.SetInt("whitemote", motes );
   pulledAttack ++;
   PlayerPrefs.SetInt("krogAttackLevel", pulledAttack);
  }

 }
 if ( motes >= pulledMaxHealth * costFactor && pulledMaxHealth < 5 )
 {
  if ( GUI.Button ( new Rect ( offsetWidth, Screen.height * 0.287f, Screen.width * 0.12f, Screen.width * 0.12f), fillIn ))
  {
   PlayerPrefs.SetInt("hasUpgraded", 1);
   motes = motes - ( pulledMaxHealth * costFactor );
   PlayerPrefs.SetInt("whitemote", motes );
   pulledMaxHealth ++;
   PlayerPrefs.SetInt("krogHealthLevel", pulledMaxHealth);
  }
 }
 if ( motes >= pulledSpeed * costFactor && pulledSpeed < 5 )
 {
  if ( GUI.Button ( new Rect ( offsetWidth, Screen.height * 0.487f, Screen.width * 0.12f, Screen.width * 0.12f), fillIn ))
  {
   PlayerPrefs.SetInt("hasUpgraded", 1);
   motes = motes - ( pulledSpeed * costFactor );
   PlayerPrefs.SetInt("whitemote", motes );
   pulledSpeed ++;
   PlayerPrefs.SetInt("krogSpeedLevel", pulledSpeed);
  }
 }
 GUI.Label( new Rect(offsetWidth * 0.8f, Screen.height * 0.7f, Screen.width * 0.12f, Screen.width * 0.12f), moteIcon);
 GUI.Label( new Rect(offsetWidth * 0.55f, Screen.height * 0.7f, Screen.width * 0.12f, Screen.width * 0.12f), "You have");
 GUI.Label ( new Rect (offsetWidth * 0.95f, Screen.height * 0.7f, Screen.width * 0.12f, Screen.width * 0.12f), motes+"" );
 if ( GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.7f, Screen.width * 0.16f, Screen.width * 0.12f), "< Back"))
 {
  menu = "home";
  // Lets other components on this GameObject refresh their mote count after purchases.
  SendMessage("UpdateMotes");
 }
}
 public void InitializeStats()
{
 pulledAttack = PlayerPrefs.GetInt("krogAttackLevel");
 pulledSpeed = PlayerPrefs.GetInt("krogSpeedLevel");
 pulledMaxHealth = PlayerPrefs.GetInt("krogHealthLevel");
 // GetInt returns 0 for a missing key, so 0 means unset and the level starts at 1, which makes the
 // first upgrade cost costFactor.
 if ( pulledAttack == 0)
 {
  PlayerPrefs.SetInt("krogAttackLevel", 1);
  pulledAttack = 1;
 }
 if ( pulledSpeed == 0)
 {
  PlayerPrefs.SetInt("krogSpeedLevel", 1);
  pulledSpeed = 1;
 }
 if ( pulledMaxHealth == 0)
 {
  PlayerPrefs.SetInt("krogHealthLevel", 1);
  pulledMaxHealth = 1; 
 }
 // The mote balance defaults to 0 when never saved.
 motes = PlayerPrefs.GetInt("whitemote");
}
 public void Share()
{
 facebookURL = "http://www.krog-share.example/krog/fbshare.html";
 twitterURL = "http://www.krog-share.example/krog/twshare.html"; 
 // Share buttons are offset by leftPos, so they slide with the wall. Either press records
 // promptedToRate before opening its link.
 if ( GUI.Button(new Rect(leftPos + Screen.width * 0.935f, 0, Screen.width * 0.17f, Screen.width * 0.17f), shareFB ))
 {
  PlayerPrefs.SetInt("promptedToRate", 1);
  Application.OpenURL(facebookURL);
 }
 if ( GUI.Button(new Rect(leftPos + Screen.width * 0.935f, Screen.width * 0.17f, Screen.width * 0.17f, Screen.width * 0.17f), shareTW ))
 {
  PlayerPrefs.SetInt("promptedToRate", 1);
  Application.OpenURL(twitterURL);
 }
}
 public void UnFreezeKrog()
{
 // Runs only if an object named whaledog exists. It re-enables ClickToMove on this GameObject and
 // sends UnFreeze to that object.
 if ( GameObject.Find ("whaledog") )
 {
  GetComponent<ClickToMove>().enabled = true;
  GameObject krogCharacter = GameObject.Find ("whaledog") ;
  krogCharacter.SendMessage("UnFreeze");
 }
}
}
