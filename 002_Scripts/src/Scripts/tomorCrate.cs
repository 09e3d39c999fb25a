/*
 * When the player touches the crate, shows a dialog and, one second later, plays 03_GrabCrate;
 * past 90% of that clip, CrateMoved is sent every frame.
 */
using UnityEngine;

public class tomorCrate : MonoBehaviour {
	public GameObject levelAnimation;
	public GameObject dialog;
	bool done=false;
	/// <summary>
	/// The huge start value keeps the animation from playing until a collision sets the real time.
	/// </summary>
	float timer=100000000000;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time>timer && done!=true){
			done=true;
			levelAnimation.animation.Play("03_GrabCrate");
		}
		if (levelAnimation.animation.IsPlaying("03_GrabCrate") && levelAnimation.animation["03_GrabCrate"].time>(levelAnimation.animation["03_GrabCrate"].length)*0.9f){
			levelAnimation.SendMessage("CrateMoved");
		}
	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag=="Player"){
			collider.enabled=false;
			timer=Time.time+1;
			Instantiate(dialog,new Vector3(0,0,0),Quaternion.identity);
		}
	}
}
