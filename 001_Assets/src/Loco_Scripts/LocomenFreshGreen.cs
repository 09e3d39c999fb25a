using UnityEngine;

public class LocomenFreshGreen :MonoBehaviour {
	
	public int waitTime;
	
	public GameObject locoSoldier;
	// Use this for initialization
	void Start () {
		
		waitTime = (int)Time.time;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Time.time-waitTime > 1) 
		{
			
			// Spawning soldier
			
			
			Instantiate(locoSoldier,transform.position,transform.rotation);
		
			Destroy(gameObject);
		}
		
	}
	void Main () {}
}
