/*
 * Spawns the tutorial dialog once, on the player's first collision.
 */
using UnityEngine;

public class trip3 : MonoBehaviour {

	public GameObject tutorialDialog;
	public bool triggered = false;
	
	void OnCollisionEnter(Collision other) {
		if ((other.gameObject.tag=="Player")&&(triggered==false)) {
			Instantiate(tutorialDialog);
			// This latch stops any repeat spawns.
			triggered = true;
		}
	}
}
