using UnityEngine;

public class nextLevel : MonoBehaviour {
	bool spawnOnce;
	// Use this for initialization
	void Start () {
		Time.timeScale=1;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag=="Player" && spawnOnce!=true){
			collider.enabled=false;
			spawnOnce=true;
			Application.LoadLevel("Act2_confrontdarkkrog1");
		}
		
	}
}
