/*
 * Draws an immediate-mode upgrade menu in which the player spends coloured motes to raise three
 * stored Krog stats: attack, max health and speed. The string guiMenu selects which screen OnGUI
 * draws on each GUI event, and buttons move between screens by changing it. Levels and mote counts
 * live in PlayerPrefs. UpgradeKrog calls the GetNext methods to look up each stat's next level and
 * cost from its current level. A confirmed purchase spends motes, saves the new level, re-reads it
 * through PullStats and spawns a tinted particle burst at instHere.
 */
using UnityEngine;

[System.Serializable]
public class upgradeMainMenu : MonoBehaviour {
	public float width 			= 0f;
	public float height 		= 0f;
	public Texture2D transpBlack; 
	public GUIStyle thisStyle, textStyle, rightStyle;
	public GUISkin menuGUI;
	public Texture2D optKrogling, optKrog, optTrooper, optKrogSpeed, optKrogHealth, optKrogAttack, optUpgrade;
	/// <summary>
	/// Layout unit in pixels, set in Start. Screen.width / 8 is integer division, so a 1030-pixel
	/// screen gives 128 before rounding.
	/// </summary>
	public int optSize = 0;
	
	/// <summary>
	/// Screens used are "main", "locked", "upgradeKrog", "upgradeAttack", "upgradeHealth",
	/// "upgradeSpeed" and "cantAfford". Any other value draws only the frame and the two top
	/// buttons.
	/// </summary>
	public string guiMenu = "main";
	public Texture2D moteIndex;
	/// <summary>
	/// Copies of the PlayerPrefs keys of the same names. A confirmed purchase lowers the matching
	/// count and writes it back.
	/// </summary>
	public int bluemote = 0;
	public int redmote 	= 0;
	public int greenmote = 0;
	public Texture2D optRed, optGreen, optBlue;
	
	//These are the upgrade values;
	public float nextAttack = 0;
	public float nextSpeed = 0;
	public float nextHealth = 0;
	
	public float nextAttackCost = 0;
	public float nextSpeedCost = 0;
	public float nextHealthCost = 0;
	
	/// <summary>
	/// Current levels read by PullStats. A missing PlayerPrefs key yields 0, which matches no table
	/// entry, so that row stays hidden.
	/// </summary>
	public float pulledAttack 			= 0;
	public float pulledSpeed 			= 0;
	public float pulledMaxHealth		= 0;
	
	/// <summary>
	/// Spawn point for the purchase particle effect; it must be assigned before any upgrade is
	/// confirmed.
	/// </summary>
	public Transform instHere;
	
	void Start () {
		// Levels are loaded before the first OnGUI so that the upgrade rows use stored values.
		PullStats();
		
		bluemote = PlayerPrefs.GetInt("bluemote");
		greenmote = PlayerPrefs.GetInt("greenmote");
		redmote = PlayerPrefs.GetInt("redmote");
		
		transpBlack = Resources.Load("Textures_UI/BlackBG", typeof(Texture2D)) as Texture2D;
		
		//Category textures
		optKrogling = Resources.Load("Textures_UI/upgradeHeader_krogling", typeof(Texture2D)) as Texture2D;
			optKrog = Resources.Load("Textures_UI/upgradeHeader_krog", typeof(Texture2D)) as Texture2D;
			optTrooper = Resources.Load("Textures_UI/upgradeHeader_trooper", typeof(Texture2D)) as Texture2D;
		
		//Krog upgrade textures
		optKrogSpeed = Resources.Load("Textures_UI/upgradeKrog_speed", typeof(Texture2D)) as Texture2D;
		optKrogHealth = Resources.Load("Textures_UI/upgradeKrog_health", typeof(Texture2D)) as Texture2D;
		optKrogAttack = Resources.Load("Textures_UI/upgradeKrog_attack", typeof(Texture2D)) as Texture2D;
		
		optUpgrade = Resources.Load("Textures_UI/upgrade", typeof(Texture2D)) as Texture2D;
		
		optBlue = Resources.Load("Textures_UI/upgradeMote_blue", typeof(Texture2D)) as Texture2D;
		optGreen = Resources.Load("Textures_UI/upgradeMote_green", typeof(Texture2D)) as Texture2D;
		optRed = Resources.Load("Textures_UI/upgradeMote_red", typeof(Texture2D)) as Texture2D;
		
		menuGUI = Resources.Load("menuGUIskin", typeof(GUISkin)) as GUISkin;
		// optSize must be set before OnGUI, since every Krog row and column is a multiple of it.
		float optCalc = Screen.width / 8;
		optSize = Mathf.RoundToInt(optCalc);
		
		bluemote = PlayerPrefs.GetInt( "bluemote");
		greenmote = PlayerPrefs.GetInt( "greenmote");
		redmote = PlayerPrefs.GetInt( "redmote");
		
		moteIndex = Resources.Load("Textures_UI/MoteIndex", typeof(Texture2D)) as Texture2D;
	}
	
	void OnGUI() {
		// Everything up to EndGroup is placed relative to this box, which has a 5% margin and 90%
		// of the screen size.
		GUI.BeginGroup(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.width * 0.9f, Screen.height * 0.9f), thisStyle);
		
		if (guiMenu == "main") {
			GUI.Label(new Rect(0,0, Screen.width * 0.9f, optSize/2), "Choose an upgrade category", thisStyle);
			// The side categories only open the "locked" notice. For example, a 1000-pixel screen
			// makes these buttons 225 pixels square and the centre one 333.
			if (GUI.Button(new Rect(Screen.width * 0.025f, Screen.width * 0.9f / 4, Screen.width * 0.9f / 4, Screen.width * 0.9f / 4), optKrogling, thisStyle)) guiMenu = "locked";
			if (GUI.Button(new Rect(Screen.width * 0.9f / 2 - Screen.width/6, Screen.width/6, Screen.width/3, Screen.width/3), optKrog, thisStyle)) guiMenu = "upgradeKrog";
			if (GUI.Button(new Rect(Screen.width * 0.9f - Screen.width/4, Screen.width * 0.9f / 4, Screen.width * 0.9f / 4, Screen.width * 0.9f / 4), optTrooper, thisStyle)) guiMenu = "locked";
		}
		
		
		// Only the upgrade table is drawn inside the group; MoteDisplay is called after EndGroup
		// and so uses screen coordinates.
		if (guiMenu == "upgradeKrog") UpgradeKrog();
		
		GUI.EndGroup();
		
		// The skin is set after the group, so the header buttons and every dialog below use
		// menuGUI.
		GUI.skin = menuGUI;
		// Returns to the category screen from any state, including an open dialog.
		if (GUI.Button(new Rect(0, 0, Screen.width * 0.2f, Screen.height * 0.1f), "Upgrade Menu")) guiMenu = "main";
		if (GUI.Button(new Rect(Screen.width - Screen.width * 0.2f, 0, Screen.width * 0.2f, Screen.height * 0.1f), "Exit Upgrades")) Application.LoadLevel("Loader");
		
		if (guiMenu == "upgradeKrog") MoteDisplay();
		
		// Confirmation dialog, a centred square of side Screen.width/3 with No on the left and Yes
		// on the right.
		if (guiMenu == "upgradeAttack") {
			GUI.BeginGroup(new Rect(Screen.width / 2 - Screen.width/6, Screen.height / 2 - Screen.width/6, Screen.width/3, Screen.width/3));
			GUI.Label(new Rect(0, 0, Screen.width/3, Screen.width/6), "Confirm Attack upgrade \n Level " + pulledAttack + " >> Level " + nextAttack + " \n for " + nextAttackCost + " red motes?", textStyle);
			if (GUI.Button(new Rect(0, Screen.width/6, Screen.width/8, Screen.width/12), "No")) guiMenu = "upgradeKrog";
			if (GUI.Button(new Rect(Screen.width/3-Screen.width/8, Screen.width/6, Screen.width/8, Screen.width/12), "Yes")) {
				// The afford check happened in UpgradeAttack, so this subtracts without checking
				// again. For example, 10 red motes minus a cost of 8 leaves 2.
				redmote = Mathf.RoundToInt(redmote - nextAttackCost);
				PlayerPrefs.SetInt("redmote", redmote);
				PlayerPrefs.SetFloat("KrogAttack", nextAttack);
				// Without this re-read pulledAttack keeps the old level, and the table would offer
				// the same tier again.
				PullStats();
				guiMenu = "upgradeKrog";
				ParticleEffect("red");
			}
			GUI.EndGroup();
		}
		
		if (guiMenu == "upgradeSpeed") {
			GUI.BeginGroup(new Rect(Screen.width / 2 - Screen.width/6, Screen.height / 2 - Screen.width/6, Screen.width/3, Screen.width/3));
			GUI.Label(new Rect(0, 0, Screen.width/3, Screen.width/6), "Confirm Speed upgrade \n Level " + pulledSpeed + " >> Level " + nextSpeed + " \n for " + nextSpeedCost + " blue motes?", textStyle);
			if (GUI.Button(new Rect(0, Screen.width/6, Screen.width/8, Screen.width/12), "No")) guiMenu = "upgradeKrog";
			if (GUI.Button(new Rect(Screen.width/3-Screen.width/8, Screen.width/6, Screen.width/8, Screen.width/12), "Yes")) {
				// Same as the attack purchase, but it spends blue motes and saves KrogSpeed.
				bluemote = Mathf.RoundToInt(bluemote - nextSpeedCost);
				PlayerPrefs.SetInt("bluemote", bluemote);
				PlayerPrefs.SetFloat("KrogSpeed", nextSpeed);
				PullStats();
				guiMenu = "upgradeKrog";
				ParticleEffect("blue");
			}
			GUI.EndGroup();
		}
		
		if (guiMenu == "upgradeHealth") {
			GUI.BeginGroup(new Rect(Screen.width / 2 - Screen.width/6, Screen.height / 2 - Screen.width/6, Screen.width/3, Screen.width/3));
			GUI.Label(new Rect(0, 0, Screen.width/3, Screen.width/6), "Confirm Health upgrade \n Level " + pulledMaxHealth + " >> Level " + nextHealth + " \n for " + nextHealthCost + " green motes?", textStyle);
			if (GUI.Button(new Rect(0, Screen.width/6, Screen.width/8, Screen.width/12), "No")) guiMenu = "upgradeKrog";
			if (GUI.Button(new Rect(Screen.width/3-Screen.width/8, Screen.width/6, Screen.width/8, Screen.width/12), "Yes")) {
				// Same as the attack purchase, but it spends green motes and saves KrogMaxHealth.
				greenmote = Mathf.RoundToInt(greenmote - nextHealthCost);
				PlayerPrefs.SetInt("greenmote", greenmote);
				PlayerPrefs.SetFloat("KrogMaxHealth", nextHealth);
				PullStats();
				guiMenu = "upgradeKrog";
				ParticleEffect("green");
			}
			GUI.EndGroup();
		}
		
		// Shown when a stat's cost exceeds its mote count; Okay returns to the Krog table.
		if (guiMenu == "cantAfford") {
			GUI.BeginGroup(new Rect(Screen.width / 2 - Screen.width/6, Screen.height / 2 - Screen.width/6, Screen.width/3, Screen.width/3));
			GUI.Label(new Rect(0, 0, Screen.width/3, Screen.width/6), "You do not have enough motes! \n You can find more in the Castle.", textStyle);
			if (GUI.Button(new Rect(Screen.width/12 , Screen.width/6, Screen.width/6, Screen.width/12), "Okay")) guiMenu = "upgradeKrog";
			GUI.EndGroup();
		}
		
		// Okay here returns to the category screen rather than to the Krog table.
		if (guiMenu == "locked") {
			GUI.BeginGroup(new Rect(Screen.width / 2 - Screen.width/6, Screen.height / 2 - Screen.width/6, Screen.width/3, Screen.width/3));
			GUI.Label(new Rect(0, 0, Screen.width/3, Screen.width/6), "Sorry--this upgrade is locked", textStyle);
			if (GUI.Button(new Rect(Screen.width/12 , Screen.width/6, Screen.width/6, Screen.width/12), "Okay")) guiMenu = "main";
			GUI.EndGroup();
		}
	}
	
	/// <summary>
	/// Reads only the three levels; mote counts are read in Start and updated by purchases.
	/// </summary>
	public void PullStats () {
		pulledAttack 			= PlayerPrefs.GetFloat("KrogAttack");
		pulledSpeed 			= PlayerPrefs.GetFloat("KrogSpeed");
		pulledMaxHealth			= PlayerPrefs.GetFloat("KrogMaxHealth");
	}
	
	public void MoteDisplay() {
		// Row height is Screen.width / 15 in integer division. Counts go beside the moteIndex
		// image in red, green, blue order, offset by two thirds of a row.
		float mote = Screen.width / 15;
		GUI.BeginGroup(new Rect(Screen.width * 0.025f, Screen.height / 3 - Screen.width / 10, Screen.width / 8, Screen.width / 5));
		GUI.Label(new Rect(0, 0, mote, Screen.width / 5), moteIndex);
		GUI.Label(new Rect(mote/1.5f, 0, mote, mote), "x " + redmote, textStyle);
		GUI.Label(new Rect(mote/1.5f, mote, mote, mote), "x " + greenmote, textStyle);
		GUI.Label(new Rect(mote/1.5f, mote * 2, mote, mote), "x " + bluemote, textStyle);
		GUI.EndGroup();
	}
	
	public void UpgradeKrog() {
		GUI.Label(new Rect(0,0, Screen.width * 0.9f, optSize/2), "Krog Upgrades", thisStyle);
		
		// Columns in optSize steps are: icon, current level, upgrade button, next level, and cost
		// icon. The cost text is overlaid on the icon at 0.8 width with rightStyle.
		GUI.BeginGroup(new Rect(optSize * 1.6f, Screen.height / 3 - Screen.width / 10, Screen.width * 0.9f - (optSize * 1.5f), Screen.height * 0.9f - (optSize * 1.5f)));
		
		GUI.Label(new Rect(0, 0, optSize, optSize), optKrogAttack);
		GUI.Label(new Rect(0, optSize, optSize, optSize), optKrogHealth);
		GUI.Label(new Rect(0, optSize * 2, optSize, optSize), optKrogSpeed);
		
		GUI.Label(new Rect(optSize, 0, optSize, optSize), pulledAttack + " ", thisStyle);
		GUI.Label(new Rect(optSize, optSize, optSize, optSize), pulledMaxHealth + " ", thisStyle);
		GUI.Label(new Rect(optSize, optSize * 2, optSize, optSize), pulledSpeed + " ", thisStyle);
		
		// These run on every GUI event, so the next level and cost follow a purchase at once.
		GetNextAttack();
		GetNextHealth();
		GetNextSpeed();
		
		//Next Attack Level
		if (nextAttack > 0) {
			if (GUI.Button(new Rect(optSize * 2, 0, optSize, optSize), optUpgrade, thisStyle)) UpgradeAttack();
			GUI.Label(new Rect(optSize * 3, 0, optSize, optSize), nextAttack + "", thisStyle);
			GUI.Label(new Rect(optSize * 4, 0, optSize, optSize), optRed);
			GUI.Label(new Rect(optSize * 4, 0, optSize * 0.8f, optSize), nextAttackCost + "", rightStyle);
		}
		
		if (nextHealth > 0) {
			if (GUI.Button(new Rect(optSize * 2, optSize, optSize, optSize), optUpgrade, thisStyle)) UpgradeHealth();
			GUI.Label(new Rect(optSize * 3, optSize, optSize, optSize), nextHealth + "", thisStyle);
			GUI.Label(new Rect(optSize * 4, optSize, optSize, optSize), optGreen);
			GUI.Label(new Rect(optSize * 4, optSize, optSize * 0.8f, optSize), nextHealthCost + "", rightStyle);
		}
		
		if (nextSpeed > 0) {
			if (GUI.Button(new Rect(optSize * 2, optSize * 2, optSize, optSize), optUpgrade, thisStyle)) UpgradeSpeed();
			GUI.Label(new Rect(optSize * 3, optSize * 2, optSize, optSize), nextSpeed + "", thisStyle);
			GUI.Label(new Rect(optSize * 4, optSize * 2, optSize, optSize), optBlue);
			GUI.Label(new Rect(optSize * 4, optSize * 2, optSize * 0.8f, optSize), nextSpeedCost + "", rightStyle);
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// A count equal to the cost is enough, since the check uses &gt;=.
	/// </summary>
	public void UpgradeAttack() {
		if(redmote >= nextAttackCost) guiMenu = "upgradeAttack";
		else guiMenu = "cantAfford";
	}
	
	public void UpgradeHealth() {
		if(greenmote >= nextHealthCost) guiMenu = "upgradeHealth";
		else guiMenu = "cantAfford";
	}
	
	public void UpgradeSpeed() {
		if (bluemote >= nextSpeedCost) guiMenu = "upgradeSpeed";
		else guiMenu = "cantAfford";
	}
	
	/// <summary>
	/// Attack tiers are 1→2 for 8 red, 2→3 for 12 and 3→4 for 20, and 4 is the top. Pulled values
	/// are not changed here, so at most one branch matches.
	/// </summary>
	public void GetNextAttack() {
		if (pulledAttack == 1) {
			nextAttack = 2;
			nextAttackCost = 8;
		}
		
		if (pulledAttack == 2) {
			nextAttack = 3;
			nextAttackCost = 12;
		}
		
		if (pulledAttack == 3) {
			nextAttack = 4;
			nextAttackCost = 20;
		}
		
		if (pulledAttack == 4) {
			nextAttack = 0;
			nextAttackCost = 0;
		}
	}
	
	
	/// <summary>
	/// Speed tiers go from 15 to 20 in steps of one, costing 4, 6, 7, 9 and 12 blue; 20 is the top.
	/// </summary>
	public void GetNextSpeed() {
		if (pulledSpeed == 15) {
			nextSpeed = 16;
			nextSpeedCost = 4;
		}
		if (pulledSpeed == 16) {
			nextSpeed = 17;
			nextSpeedCost = 6;
		}
		if (pulledSpeed == 17) {
			nextSpeed = 18;
			nextSpeedCost = 7;
		}
		if (pulledSpeed == 18) {
			nextSpeed = 19;
			nextSpeedCost = 9;
		}
		if (pulledSpeed == 19) {
			nextSpeed = 20;
			nextSpeedCost = 12;
		}
		if (pulledSpeed == 20) {
			nextSpeed = 0;
			nextSpeedCost = 0;
		}
	}
	
	/// <summary>
	/// Health tiers go from 6 to 13, costing 3, 3, 4, 4, 5, 5 and 6 green; 13 is the top.
	/// </summary>
	public void GetNextHealth() {
		if (pulledMaxHealth == 6) {
			nextHealth = 7;
			nextHealthCost = 3;
		}
		if (pulledMaxHealth == 7) {
			nextHealth = 8;
			nextHealthCost = 3;
		}
		if (pulledMaxHealth == 8) {
			nextHealth = 9;
			nextHealthCost = 4;
		}
		if (pulledMaxHealth == 9) {
			nextHealth = 10;
			nextHealthCost = 4;
		}
		if (pulledMaxHealth == 10) {
			nextHealth = 11;
			nextHealthCost = 5;
		}
		if (pulledMaxHealth == 11) {
			nextHealth = 12;
			nextHealthCost = 5;
		}
		if (pulledMaxHealth == 12) {
			nextHealth = 13;
			nextHealthCost = 6;
		}
		if (pulledMaxHealth == 13) {
			nextHealth = 0;
			nextHealthCost = 0;
		}
	}
	
	/// <summary>
	/// Tints a freshly spawned dissipate effect with the colour of the spent motes.
	/// </summary>
	public void ParticleEffect (string myColor) {
		// new Color() is transparent black, which stays the tint for any string other than the
		// three handled ones.
		Color color = new Color();
		
		if (myColor == "blue") color = Color.blue;
		if (myColor == "red") color = Color.red;
		if (myColor == "green") color = Color.green;
		
		GameObject dissipatePrefab = Resources.Load("Motes/MoteDissipate") as GameObject;
		// The prefab is loaded on every call and spawned at instHere with this object's rotation.
		// It needs a ParticleSystem on its root for the next line.
		GameObject dissipate = (GameObject)Instantiate(dissipatePrefab, instHere.position, transform.rotation);
		dissipate.GetComponent<ParticleSystem>().startColor = color;
	}
}
