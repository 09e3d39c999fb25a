/*
 * Keeps the guiText showing the current objective, using the player's ClickToMove pool counts and
 * the HiveBase scale. Start waits 0.5 seconds before looking up the player and hive, and Update
 * does nothing until 0.6 seconds of game time have passed and the player component has been found.
 */
using UnityEngine;
using System.Collections;

public class objectives2b : MonoBehaviour
{

	public GameObject target;
	public ClickToMove krog;
	public GameObject locusHive;
	public float timeStart;
	public float timeSpent;
	
// Use this for initialization
	public virtual IEnumerator Start ()
	{ guiText.text = string.Empty;
		yield return new WaitForSeconds (0.5f); target = GameObject.FindWithTag ("Player"); krog = (ClickToMove)target.GetComponent (typeof(ClickToMove)); if (GameObject.Find ("HiveBase")!= null)locusHive = GameObject.Find ("HiveBase");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{ if (Time.time <= 0.6f)return;
		if (!krog)return;
		if (krog.drankPools < krog.numberOfPools)guiText.text = "Drain the Loco Pools: " + krog.drankPools + "/" + krog.numberOfPools;
		if (krog.drankPools >= krog.numberOfPools) {
		if (timeStart == 0)	timeStart = Time.time; 			
		if ((timeStart > 0) && (timeSpent < 3)) {			
		timeSpent = Time.time - timeStart;
		guiText.text = "The loco structures have become vulnerable!";
		}
		if (timeSpent > 3)guiText.text = "Smash the loco structures!";
		}
		if (krog.drankPools >= krog.numberOfPools)guiText.text = "Destroy the Loco hive"; 
		// Checked last, so once HiveBase's y scale drops below 0.9 this text replaces the others
		// every frame.
		if (locusHive) { if (locusHive.transform.localScale.y<0.9f) guiText.text = "Eat the hive bud & Find the exit";}
	}
}
