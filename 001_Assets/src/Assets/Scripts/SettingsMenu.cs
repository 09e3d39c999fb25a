/*
 * A pause menu drawn with immediate-mode GUI. On start it finds the Player-tagged object, blocks
 * its ClickToMove and slows game time to almost nothing. Each GUI pass, the settings flag picks
 * between a settings panel (resolution slider and fullscreen toggle) and a main panel (resume,
 * settings, restart, exit). Every button that leaves the menu clears both player flags and
 * restores time scale 1 before it reloads a level or hides the menu.
 */
using UnityEngine;

public class SettingsMenu : MonoBehaviour {
	public Texture2D bgImage;
	public GUISkin gSkin;
	public bool paused = true;
	public GameObject target;
	public ClickToMove krog;
	public bool settings;
	
	public int resSlider;
	public string resDesc;
	public Texture2D checkbox1;
	public Texture2D checkbox2;
	public bool isFullScreen;

    public virtual void Start()
	{
		target = GameObject.FindWithTag("Player");
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
		krog.krogBusy = true;
	    krog.dontMove = true;
		Time.timeScale = 0.0000001f;
	}
		
	public virtual void OnGUI()
	{
		GUI.skin = gSkin;
		// Both panels are checked in the same pass, so clearing settings here lets the main panel
		// also draw in that pass.
		if (paused == true && settings == true)
		{
			// Centres a 500x500 group; on a 1024x768 screen its origin is (262,134).
			GUI.BeginGroup(new Rect(Screen.width/2-250,Screen.height/2-250,500,500), bgImage);
				// The float slider is truncated to int, so 1.7 becomes 1 and option 2 is reached
				// only at the right end.
				resSlider = (int)GUI.HorizontalSlider(new Rect(100,150,300,30),resSlider,0,2);
				if (resSlider == 0) { resDesc = "Resolution : 800x600";}
				if (resSlider == 1) { resDesc = "Resolution : 1024x768";}
				// Option 2 uses the current desktop resolution.
				if (resSlider == 2) { resDesc = "Resolution :" + Screen.currentResolution.width + "x" + Screen.currentResolution.height;}
				GUI.Label(new Rect(100,200,300,30),resDesc);
				isFullScreen = GUI.Toggle (new Rect(100,240,300,50),isFullScreen, "Fullscreen");
				if(GUI.Button(new Rect(100,375,150,40), "Accept"))
				{
					if(resSlider == 0) Screen.SetResolution(800, 600, isFullScreen);
					if(resSlider == 1) Screen.SetResolution(1024, 768, isFullScreen);
					if(resSlider == 2) {Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, isFullScreen);}
					settings = false;
				}
				if(GUI.Button(new Rect(250,375,150,40), "Cancel")) settings = false;
			GUI.EndGroup();
		}
		if (paused == true && !settings)
		{
			GUI.BeginGroup(new Rect(Screen.width/2-250,Screen.height/2-250,500,500), bgImage);
				// Resume undoes the freeze from Start.
				if(GUI.Button(new Rect(150, 150, 200, 50), "Resume"))
				{
					krog.krogBusy = false;
					krog.dontMove = false;
					Time.timeScale = 1;
					paused = false;
				}
				if(GUI.Button(new Rect(150, 225, 200, 50), "Settings"))
				{
					settings = true;
					}
				if(GUI.Button(new Rect(150, 300, 200, 50), "Restart"))
				{
					krog.krogBusy = false;
					krog.dontMove = false;
					Time.timeScale = 1;
					paused = false;
					Application.LoadLevel(Application.loadedLevel);
				}
				if(GUI.Button(new Rect(150, 375, 200, 50), "Exit to Menu"))
				{
					print("exit");
					krog.krogBusy = false;
					krog.dontMove = false;
					Time.timeScale = 1;
					paused = false;
					Application.LoadLevel(0);
				}
			GUI.EndGroup();
		}
	}
}
