/*
 * When the player enters this trigger, it starts tipSix on tutorialDialog's Level02script2 and
 * removes itself.
 */
using UnityEngine;

public class trip4 : MonoBehaviour {

	public GameObject tutorialDialog;
	
	void Start () {

	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag==("Player")) {
			(tutorialDialog.GetComponent(typeof(Level02script2)) as Level02script2).StartCoroutine(
				(tutorialDialog.GetComponent(typeof(Level02script2)) as Level02script2).tipSix());
				// Destroying the trigger keeps the tip from firing again. The coroutine is owned
				// by Level02script2.
				Destroy(gameObject);
		}
	}
}
