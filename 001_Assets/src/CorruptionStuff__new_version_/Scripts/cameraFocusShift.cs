/*
 * A trigger zone that points the main camera's SmoothFollowWhaleDog at thisFocus while the player
 * is inside. On exit it points the camera back at the player's transform, which is captured in
 * Start. With timedPreview set, it restores the player as target after timeLength seconds and
 * destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class cameraFocusShift : MonoBehaviour {
	public GameObject theCamera;
	public SmoothFollowWhaleDog camScript;
	public Transform thisFocus;
	public Transform prevFocus;
	public bool timedPreview;
	public float timeLength;
	
	public cameraFocusShift () {
		timeLength = 2;
	}
	
	public void Start () {
		theCamera = GameObject.FindWithTag("MainCamera");
		camScript = (theCamera.GetComponent(typeof(SmoothFollowWhaleDog)) as SmoothFollowWhaleDog);
		prevFocus = GameObject.FindWithTag("Player").transform;
	}
	
	public void Update () {
	
	}
	
	/// <summary>
	/// Runs as a coroutine on every physics step spent inside, so several timed waits can overlap.
	/// </summary>
	public System.Collections.IEnumerator OnTriggerStay (Collider who) {
		if ((who.gameObject.tag == "Player")) {
			camScript.target = thisFocus;
			if (timedPreview) {
				yield return new WaitForSeconds(timeLength);
				camScript.target = prevFocus;
				Destroy(gameObject);
			}
		}
	}
	
	public void OnTriggerExit (Collider who) {
		if ((who.gameObject.tag == "Player")) {
			camScript.target = prevFocus;
		}
	}
	
	public void Main () {
	
	}
}
