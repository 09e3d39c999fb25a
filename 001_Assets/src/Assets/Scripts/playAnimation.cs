/*
 * Finds the object named by who, waits a tenth of a second, then stops its animation and plays the
 * clip named anim. If no object has that name, it logs a message instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class playAnimation : MonoBehaviour {

	public string anim;
	public string who;
	public GameObject target;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		if (GameObject.Find(who)){
			target = GameObject.Find(who);
			yield return new WaitForSeconds(.1f);
			target.animation.Stop();
			target.animation.Play(anim);
		}
		if (!GameObject.Find(who)) Debug.Log("couldn't find anybody to play " + anim + ", " + this.gameObject.name);
	}
	
	public virtual void Main () {
	}
}
