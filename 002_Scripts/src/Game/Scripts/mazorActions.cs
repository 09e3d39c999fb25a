using UnityEngine;

public class mazorActions : MonoBehaviour {
	GameObject mazorShield;

	// Use this for initialization
	void Start () {
		mazorShield = Resources.Load("Effects/MazorShield") as GameObject;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void EnableShield(){
		Instantiate(mazorShield, transform.position, transform.rotation);
	}
}
