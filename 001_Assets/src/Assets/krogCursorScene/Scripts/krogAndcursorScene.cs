/*
 * Runs a short talk between the cursor and krog: when the player collides, a conversation prefab
 * is spawned and its speechDialog kept, and from then on each left click reacts to that dialog's
 * count. Count 0 turns the two characters to face each other, 1 plays the cursor's hit and starts
 * KrogDash, and 3 and 4 swap the portrait.
 */
using UnityEngine;
using System.Collections;

public class krogAndcursorScene : MonoBehaviour
{

	public GameObject conversation;
	public GameObject speech;
	public Texture2D cursorPortrait;
	public Texture2D krogPortrait;
	public GameObject krog;
	public ClickToMove krogScript;
	public GameObject cursor;
	public GameObject crate;
	public speechDialog speechDialog;
	public float timeOut;
	public GameObject fadeOut;
	
// Use this for initialization
	public krogAndcursorScene() { timeOut = 100000; }
	public virtual void Start ()
	{ krogScript = (ClickToMove)krog.GetComponent ("ClickToMove");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{ if (speech != null){
		if (Input.GetMouseButtonDown (0)) { 
			if (speechDialog.count == 0) { cursor.transform.LookAt (krog.transform.position); Quaternion cursorRotation = cursor.transform.rotation; cursorRotation.x = 0; cursor.transform.rotation = cursorRotation; krog.transform.LookAt (cursor.transform.position); Quaternion krogRotation = krog.transform.rotation; krogRotation.x = 0; krog.transform.rotation = krogRotation;
	}
	if (speechDialog.count == 1) { cursor.animation.Play ("hit"); if(crate != null){krog.transform.LookAt (crate.transform.position); Quaternion dashRotation = krog.transform.rotation; dashRotation.x = 0; krog.transform.rotation = dashRotation;} StartCoroutine(KrogDash ());
	}
		
	if (speechDialog.count == 3) speechDialog.portrait = krogPortrait;
	if (speechDialog.count == 4) speechDialog.portrait = cursorPortrait;
	
		}
		}
	}
	
	public virtual void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "Player") {
			cursor.animation.Play ("talk1");
			// Disabling the collider stops further collisions, so only one conversation is
			// spawned.
			collider.enabled = false;
			speech = (GameObject)Instantiate(conversation);
			this.speechDialog = (speechDialog)speech.GetComponent("speechDialog");
		}
	}
	
	public virtual IEnumerator KrogDash ()
	{
		krog.animation.Play ("dash");
		krog.audio.Stop ();
		// Range(0, 3) picks index 0, 1 or 2, so DashSound needs at least three clips.
		krog.audio.PlayOneShot (krogScript.DashSound[UnityEngine.Random.Range (0, 3)]);
		krog.rigidbody.velocity = krog.transform.forward * (float)krogScript.krogDashDist;
		// The static Dashing flag stays on for the 0.2 seconds of the dash, then angular velocity
		// is zeroed so the pushed body stops spinning.
		ClickToMove.Dashing = true;
		yield return new WaitForSeconds (0.2f);
		ClickToMove.Dashing = false;
		krog.rigidbody.angularVelocity = Vector3.zero;
	}
}
