/*
 * Looks up the player's ClickToMove, waits one second, then arms itself; once armed, the object
 * destroys itself as soon as the player's drankPools equals numberOfPools.
 */
using UnityEngine;
using System.Collections;

public class LocoPoolWaterHide :MonoBehaviour {
	
	public ClickToMove krog;

	public GameObject target;
	
	public bool imActive;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		
		target = GameObject.FindWithTag ("Player");
		
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));  
		
		yield return new WaitForSeconds(1);
		
		imActive = true;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		// Before arming, equal counts are ignored.
		if (krog != null && krog.numberOfPools == krog.drankPools && imActive) Destroy (gameObject);
		
		
	}
	
	void Main () {}
}
