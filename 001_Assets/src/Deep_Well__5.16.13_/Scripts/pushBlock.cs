/*
 * Halves the player's ClickToMove krogSpeed during contact with this block. When contact ends, it
 * restores the speed read in Start.
 */
using UnityEngine;

[System.Serializable]
public class pushBlock : MonoBehaviour {
	public GameObject player;
	public ClickToMove krog;
	public float originalSpeed;
	
	public void Start () {
		player = GameObject.FindWithTag("Player");
		krog = (player.GetComponent(typeof(ClickToMove)) as ClickToMove);
		originalSpeed = krog.krogSpeed;
	}
	
	public void Update () {
	
	}
	
	public void OnCollisionEnter (Collision other) {
	
	}
	
	public void OnCollisionStay (Collision other) {
		if ((other.gameObject.tag == "Player")) {
			// Only contact below one unit above the block's origin counts, so a player standing on
			// top, for example at y+2, keeps full speed.
			if ((other.transform.position.y < (transform.position.y + 1))) {
				krog.krogSpeed = (originalSpeed / 2);
			}
		}
	}
	
	public void OnCollisionExit (Collision other) {
		if ((other.gameObject.tag == "Player")) {
			krog.krogSpeed = originalSpeed;
		}
	}
	
	public void Main () {
	
	}
}
