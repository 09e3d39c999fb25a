/*
 * Adds one to grandState on the GameController's dialogTracker, starts that tracker's CheckState
 * coroutine by name and then destroys its own object. Without a tracker it does nothing and stays
 * in the scene.
 */
using UnityEngine;

[System.Serializable]
public class updateState : MonoBehaviour {

	public dialogTracker dialogTrack;

	// Use this for initialization
	public virtual void Start () {
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject.GetComponent(typeof(dialogTracker))) {
			dialogTrack = gameControllerObject.GetComponent(typeof(dialogTracker)) as dialogTracker;
			dialogTrack.grandState += 1;
			dialogTrack.StartCoroutine ("CheckState");
			Destroy(this.gameObject);
		}
	}
	
	public virtual void Main () {
	}
}
