/*
 * Plays the legacy Animation clip named animName, "idle" by default, on any frame where it is not
 * already playing.
 */
using UnityEngine;

[System.Serializable]
public class playIdle : MonoBehaviour {
	public string animName;
	
	public playIdle () {
		animName = "idle";
	}
	
	public void Start () {
	
	}
	
	public void Update () {
		if ((animation.IsPlaying(animName) == false)) {
			animation.Play(animName);
		}
	}
	
	public void Main () {
	
	}
}
