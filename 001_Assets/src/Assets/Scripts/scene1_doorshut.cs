using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class scene1_doorshut : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual IEnumerator OnTriggerEnter ( Collider other  ) {
		if (other.gameObject.tag == "Player") {
			yield return new WaitForSeconds(.6f);
			animation.Play("shut");
			collider.isTrigger = false;
		}
	}
	
	public virtual void Main () {
	}
}
