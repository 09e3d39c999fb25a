/*
 * Plays a dialog cutscene by showing the script textures in turn on the dialog GUITexture. A page
 * advances when keypad Enter is held (at most once per 0.5 seconds) or when the default animation
 * clip's length has passed. MoveOn shows the page and triggers the sounds and animations tied to
 * particular progress values. At 16 it fades out and loads Level02_castle.
 */
using UnityEngine;
using System.Collections;

public class Level02script : MonoBehaviour {

	public Texture2D[] script;
	public GUITexture dialog;
	
	public GameObject cam;
	public SmoothFollowWhaleDog smoothCam;
	
	public AudioClip[] krogNoises;
	
	public GameObject fadeOut;
	public Material awakeTexture;
	
	public AudioClip[] cursorNoises;
	
	public int progress;
	
	public float timeOut;
	
	public bool cursorIdle;
	public int idle;
	public GameObject krogMesh;
	public float timeForward;
	
	void Start () {
		//Actual camera in scene
		cam = GameObject.Find("Camera");
		smoothCam = cam.GetComponent(typeof(SmoothFollowWhaleDog)) as SmoothFollowWhaleDog;
		krogMesh = GameObject.Find("WhaleDog");
		
		//temporarily start dialog as off
		dialog.enabled = false;
		
		smoothCam.height = 12;
		smoothCam.distance = 18;
		
		// timeOut defaults to 0, so the first page is shown straight away unless the inspector
		// sets a delay.
		if (timeOut==0) StartCoroutine(MoveOn());
		timeForward = Time.time+animation.clip.length;
	}
	
	void Update () {
		//forward keypad
		if ((Input.GetKey(KeyCode.KeypadEnter)==true)&&(Time.time > timeOut)&&(progress<script.Length-1)) {
			progress++;
			timeOut = Time.time+0.5f;
			StartCoroutine(MoveOn());
			
		}
		
		if ((Time.time > timeForward)&&(progress<script.Length-1)) {
			progress++;
			
			// Parks the automatic advance. The MoveOn call below sets timeForward again when it
			// ends.
			timeForward = 99999;
			
			timeOut = Time.time+0.5f;
			StartCoroutine(MoveOn());
		}
	
		//idle
		if ((idle==1)&&(animation.IsPlaying("2")==false)) animation.Play("2");
	}
	
	public IEnumerator DialogEffect () {
		//Control way hopping showing feature
		dialog.enabled = false;
		yield return new WaitForSeconds(0.3f);
		dialog.enabled = true;
	}
	
	public IEnumerator MoveOn () {
		StartCoroutine(DialogEffect());
		//Advance dialog
		dialog.texture = script[progress];
		
		//Battlecry example
		if (progress==1) {
			audio.PlayOneShot(cursorNoises[1]);
			animation.Play("1");
		}
		
		// For pages 2 to 8, swaps in the awake material and turns on the idle loop that Update
		// keeps replaying as clip "2".
		if ((progress>1)&&(progress<9)) {
			krogMesh.renderer.material = awakeTexture;
			idle=1;
		}
		
		if ((progress==5)||(progress==7)) audio.PlayOneShot(krogNoises[2]);
		
		if (progress==9) {
			audio.PlayOneShot(cursorNoises[3]);
			idle=0;
			animation.Play("3");
		}
		
		if (progress==13) {
			idle=0;
			animation.Play("4");
		}
		 
		//Roar
		if (progress==15) {
			idle=0;
			audio.PlayOneShot(krogNoises[1]);
			animation.Play("5");
			// Idle stays off during the roar clip, so Update does not replace "5" with "2" for 1.2
			// seconds.
			yield return new WaitForSeconds(1.2f);
			idle=1;
		}
		
		//Fadeout
		if (progress==16) {
			audio.PlayOneShot(cursorNoises[2]);
			yield return new WaitForSeconds(3);
			Instantiate(fadeOut, new Vector3(0.5f,0.5f, 10), Quaternion.Euler(0,0,0));
			yield return new WaitForSeconds(2);
			Application.LoadLevel("Level02_castle");
		}
		
		// Uses the length of the component's default clip, not the clip just played.
		timeForward = Time.time+animation.clip.length;
	}
}
