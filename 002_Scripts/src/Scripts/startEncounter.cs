using UnityEngine;

public class startEncounter : MonoBehaviour {
	public GameObject animatedObj;
	public GameObject cursor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other){
		if (other.gameObject.tag=="Player"){
			collider.enabled=false;
			animatedObj.SendMessage("UpdateState",5);
			
		}
		
	}
}
