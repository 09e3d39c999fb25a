/*
 * A projectile that steers toward the object tagged Player every frame and, on touching it, spawns
 * hitParticle, starts the player's ClickToMove GettingHit coroutine and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class throwingRock : MonoBehaviour {
	public GameObject target;
	public string state;
	public float speed;
	public GameObject hitParticle;
	public ClickToMove krog;
	
	public void Start () {
		target = GameObject.FindGameObjectWithTag("Player");
		state = "flying";
		krog = (target.GetComponent(typeof(ClickToMove)) as ClickToMove);
	}
	
	public void Update () {
		if ((state == "flying")) {
			// Aims two units above the player's origin.
			transform.LookAt((target.transform.position + new Vector3(0, 2, 0)));
			transform.Translate((Vector3.forward * speed) * Time.deltaTime);
		}
	}
	
	public void OnTriggerStay (Collider other) {
		if (((other.gameObject.tag == "Player") && (state == "flying"))) {
			// Clearing state before Destroy, which takes effect later, stops further trigger-stay
			// calls from scoring another hit.
			state = "";
			Instantiate(hitParticle, transform.position, transform.rotation);
			krog.StartCoroutine(krog.GettingHit());
			Destroy(gameObject);
		}
	}
	
	public void Main () {
	
	}
}
