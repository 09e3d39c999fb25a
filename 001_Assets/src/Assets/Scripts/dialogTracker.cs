/*
 * Keeps a shared progress counter, grandState, raised by Add and by Update. CheckState, run as a
 * coroutine, waits two seconds and then, at state 5 or 10, tells tomorScript to change dialog,
 * spawns a speech prefab and sets timeStart so Update adds one more step later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class dialogTracker : MonoBehaviour {

	public clickInteract binor;
	public clickInteract feyor;
	public clickInteract tomor;
	public clickInteract viyor;
	public int grandState = 0;
	public float camDistNormal;
	public float camDistClose;
	public GameObject[] speeches;
	public GameObject sparkles;
	/// <summary>
	/// Far-future sentinel so Update adds nothing until CheckState sets a real time.
	/// </summary>
	public float timeStart = 100000000000000;
	public tomorAddon tomorScript;

	// Use this for initialization
	public virtual void Start () {
	}
	
	
	public virtual IEnumerator CheckState () {
		yield return new WaitForSeconds(2);
		if (grandState == 5) {
			tomorScript.ChangeDialog();
			grandState = 6;
			// Nine seconds later Update raises 6 to 7 and resets timeStart to a far-future value,
			// so it fires once.
			timeStart = Time.time + 9;
			Instantiate(sparkles, new Vector3(11.63f, 3.17f, -17.08f), Quaternion.Euler(0, 0, 0));
			Instantiate(speeches[0], new Vector3(0, 0, 0), Quaternion.identity);
		}
		if (grandState == 10) {
			tomorScript.ChangeDialog();
			grandState += 1;
			timeStart = Time.time + 6;
			Instantiate(speeches[1], new Vector3(0, 0, 0), Quaternion.identity);
		}
	}
	
	public virtual void Add ( int amount  ) {
		grandState += amount;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (Time.time > timeStart) {
			timeStart = 10000000000000;
			grandState += 1;
		}
	}
	
	public virtual void Main () {
	}
}
