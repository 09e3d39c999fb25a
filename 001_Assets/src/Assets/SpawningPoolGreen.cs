/*
 * Spawns hatchPlant copies near the object while a "Player"-tagged collider is inside its trigger.
 * The trigger callbacks switch activeSpawning on and off, and Update spawns one copy roughly every
 * 9 seconds, timed from hatchTime.
 */
using UnityEngine;

[System.Serializable]
public class SpawningPoolGreen : MonoBehaviour {
	public GameObject hatchPlant;
	public int hatchTime;
	public bool activeSpawning;
	
	public void Start () {
		// The time is truncated to whole seconds, so spacing varies slightly. At Time.time 3.7
		// this stores 3, and the next spawn comes once time passes 12.
		hatchTime = (int)Time.time;
	}
	
	public void Update () {
		if ((activeSpawning == true)) {
			if (((Time.time - hatchTime) > 9)) {
				Instantiate(hatchPlant, new Vector3(Random.Range((transform.position.x - 8), (transform.position.x + 5)), transform.position.y, Random.Range((transform.position.z - 8), (transform.position.z + 5))), transform.rotation);
				hatchTime = (int)Time.time;
			}
		}
	}
	
	public void OnTriggerEnter (Collider collision) {
		if ((collision.gameObject.tag == "Player")) {
			activeSpawning = true;
		}
	}
	
	public void OnTriggerStay (Collider collision) {
		if ((collision.gameObject.tag == "Player")) {
			activeSpawning = true;
		}
	}
	
	public void OnTriggerExit (Collider collision) {
		if ((collision.gameObject.tag == "Player")) {
			activeSpawning = false;
		}
	}
	
	public void Main () {
	
	}
}
