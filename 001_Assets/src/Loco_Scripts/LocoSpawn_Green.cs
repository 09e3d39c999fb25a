using UnityEngine;

public class LocoSpawn_Green :MonoBehaviour {
	
	public GameObject hatchPlant;
	
	public int hatchTime;
	
	// Use this for initialization
	void Start () {
		
		 hatchTime = (int)Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (Time.time > hatchTime+5)
		{
			
			Instantiate (hatchPlant, transform.position, transform.rotation);
			
			
			Destroy(gameObject);
		}
		
	}
	
	void Main () {}
}
