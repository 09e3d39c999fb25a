/*
 * Plays the cutscene's character animations from speechDialog.count while the left mouse button is
 * held. It roars at count 11. Past count 14 it starts a single fade and loads Act1_castletutorial
 * 2 seconds later. OnGUI draws a skip button that opens a Yes/No confirmation.
 */
using UnityEngine;

public class cursorActions : MonoBehaviour {
	public speechDialog speechDialog;
	public AudioClip roar;
	/// <summary>
	/// 100000 marks "no fade started yet". The check below compares against it so the fade is
	/// spawned only once.
	/// </summary>
	public float timeOut = 100000;
	
	public GameObject fadeOut;
	
	public Texture2D skipButton;
	public Texture2D skipButton2;
	public string state = "none";
	public GUISkin guiCustom;
	public GUISkin guiCustom2;
	
	void Start () {
		
	}
	
	void Update () {
		if ((Input.GetMouseButton(0)==true)&&(speechDialog.count<speechDialog.speechText.Length)) {
			if (speechDialog.count==0) animation.Play("1");
			if (speechDialog.count==8) animation.Play("4");
			// The IsPlaying check stops the roar from restarting, with its sound, on every frame
			// the button is held.
			if ((speechDialog.count==11)&&(animation.IsPlaying("5")==false)) {
				animation.Play("5");
				audio.PlayOneShot(roar);
			}
			if ((speechDialog.count>(14))&&(timeOut==100000)) {
				Instantiate(fadeOut, new Vector3(0.5f,0.5f, 10), Quaternion.Euler(0,0,0));
				timeOut = Time.time+2;
			}
		}
		
		if ((speechDialog.count>0)&&(speechDialog.count<7)) {
			if (animation.IsPlaying("2")==false) animation.Play("2");
		}
		
		if (Time.time>=timeOut) Application.LoadLevel("Act1_castletutorial");		
	}
	
	void OnGUI () {
		GUI.skin = guiCustom;
		if (state=="none") {
		// The button sits at the top right, 20% of the screen width wide and 10% of the width
		// tall. At 1280 wide it is at x = 1024, 256 × 128.
		if (GUI.Button(new Rect(Screen.width-(Screen.width*0.2f),0,(Screen.width*0.2f),(Screen.width*0.1f)), string.Empty)) {
			state = "confirm";
			}
		}
		
		if (state=="confirm") {
			GUI.skin = guiCustom2;
			GUI.DrawTexture(new Rect(-5, -5, Screen.width+10,Screen.height+10), skipButton2, ScaleMode.StretchToFill);
			GUI.Label(new Rect(0, (Screen.height*0.4f), Screen.width, (Screen.width*0.07f)), "Skip this scene?");
			
			//Yes Button
			if (GUI.Button(new Rect((Screen.width*0.37f), (Screen.height*0.5f), (Screen.width*0.14f), (Screen.width*0.1f)), "Yes")) {
				Application.LoadLevel("Act1_castletutorial");
			}
			
			//No Button
			if (GUI.Button(new Rect((Screen.width*0.5f), (Screen.height*0.5f),(Screen.width*0.14f), (Screen.width*0.1f)), "No")) {
				state = "none";
			}
		}
	}
}
