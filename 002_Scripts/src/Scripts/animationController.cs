/*
 * Runs a scripted encounter as a numbered state machine that is checked every frame. Each state
 * picks the animation clip to play and steers the camera through messages to camController. A
 * state advances when its clip nears its end or a timer passes, and the last state loads another
 * level. Other objects move it on by sending CrateMoved or UpdateState, and the remaining methods
 * send laser, shield and death effects to the named actors.
 */
using UnityEngine;

public class animationController : MonoBehaviour {
	public int state;
	public GameObject[] dialog;
	public GameObject cursor;
	public GameObject camController;
	public Transform darkKrog;
	public GameObject censor1;
	public GameObject censor3;
	public GameObject censor5;
	public AudioClip censordie;
	public GameObject censor7;
	public GameObject censorDieFX;
	public GameObject mazor;
	public GameObject mazorSpeech;
	/// <summary>
	/// Holds the time at which state 8 loads the next level; it starts far in the future and is set
	/// five seconds ahead when state 7 ends.
	/// </summary>
	private float switchTime=1000000000;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (state==0){
			if (Input.GetMouseButton (0)){
				state=1;
				animation.Play("01_start");
				Instantiate(dialog[0]);
			}
		}
		if (state==1 && animation.IsPlaying("01_start")){

			camController.SendMessage("ChangeTarget",mazor.transform);
			
		}
		// Once the intro clip stops, this falls back to the idle loop and points the camera at the
		// cursor; the checks keep an idle or crate-grab clip that is already playing from being
		// restarted.
		if (state==1 && animation.IsPlaying("02_idle")!=true && animation.IsPlaying("03_GrabCrate")!=true && animation.IsPlaying("01_start")!=true){
			camController.SendMessage("ChangeTarget",cursor.transform);
			animation.Play("02_idle");
		}
		if (state==2 && animation.IsPlaying("04_idle")!=true){
			animation.Play("04_idle");
		}
		if (state==4 && animation.IsPlaying("06_idle")!=true){
			animation.Play("06_idle");
		}
		if (state==5){
			animation.Play ("07_moveToAttack");
			// normalizedTime runs from 0 to 1 over one pass of the clip, so this fires near its
			// end.
			if (animation["07_moveToAttack"].normalizedTime >=0.95f){
				state=6;
				camController.SendMessage("DestroyCamera");
			}
		}
		if (state==6){
			cursor.SendMessage("Freeze",true);
			// Each frame closes a Time.deltaTime*2 share of the remaining gap, so the camera eases
			// toward the fixed pose; at 60 fps that is about 3% per frame.
			camController.transform.position = Vector3.Lerp(camController.transform.position,new Vector3(4,12,150), Time.deltaTime*2);
			camController.transform.eulerAngles = Vector3.Lerp(camController.transform.eulerAngles,new Vector3(44,224,16), Time.deltaTime*2);
			animation.Play("08_Battle_copy");
			if (animation["08_Battle_copy"].normalizedTime >=0.98f){
				state=7;
			}
		}
		if (state==7){
			cursor.SendMessage("Freeze",true);

			animation.Play("09_Battle_copy");
		if (animation["09_Battle_copy"].normalizedTime >=0.98f){
			state=8;
				Instantiate(mazorSpeech, new Vector3(0,0,0), transform.rotation);
				switchTime=Time.time+5;
		}

		}
		if (state==8){
			camController.transform.camera.fieldOfView= Mathf.Lerp(camController.transform.camera.fieldOfView,73, Time.deltaTime * 2);
			if (Time.time>switchTime){
				Application.LoadLevel("Act2_final");
			}
		}

	}

	void CrateMoved(){
		state=2;
	}

	void UpdateState(int newState){
		state = newState;
	}

	void Censor1Attack(){
		censor1.SendMessage("Laser",darkKrog);
	}

	void MazorShield(){
		mazor.SendMessage("EnableShield");
	}

	void Censor7Attack(){
		censor7.SendMessage("Laser",darkKrog);	
	}

	void Censor5Attack(){
		censor5.SendMessage("Laser",darkKrog);	
	}

	void Censor3Attack(){
		censor3.SendMessage("Laser",darkKrog);	
	}

	void Censor1Die(){
		audio.PlayOneShot(censordie,1);
		Instantiate(censorDieFX,censor1.transform.position, censor1.transform.rotation);	
	}

	void Censor7Die(){
		audio.PlayOneShot(censordie,1);
		Instantiate(censorDieFX,censor7.transform.position, censor7.transform.rotation);	
	}
}
