/*
 * Walks this object toward the Player-tagged object and plays idle once within followDistance;
 * after Depart it turns directly away, keeps walking and destroys itself departTime seconds later.
 * Update drives both modes, and Walk plays the walk clip and moves along the current facing at
 * cursorSpeed units per second.
 */
using UnityEngine;
using System.Collections;

public class CursorFollow : MonoBehaviour {

	public GameObject krog;
	public float followDistance = 6;
	public int cursorSpeed = 10;
	public bool departing = false;
	public float departTime = 4;
	private float leaveAt;

	// Use this for initialization
	void Start () {
		krog = GameObject.FindWithTag("Player");
	}

	// Update is called once per frame
	void Update () {
		if (departing) {
			Walk();
			if (Time.time > leaveAt) Destroy(gameObject);
			return;
		}
		if (krog == null) return;
		// Using its own height as the target's height stops LookAt from tilting it up or down
		// toward the player.
		Vector3 krogPosition = new Vector3(krog.transform.position.x, transform.position.y, krog.transform.position.z);
		if (Vector3.Distance(transform.position, krogPosition) > followDistance) {
			transform.LookAt(krogPosition);
			Walk();
		}
		else if (animation != null && !animation.IsPlaying("idle")) {
			animation.Play("idle");
		}
	}

	void Walk () {
		if (animation != null && !animation.IsPlaying("walk")) {
			animation.Play("walk");
		}
		transform.Translate(Vector3.forward * Time.deltaTime * cursorSpeed);
	}

	// Stop following Krog: turn away from him and walk off, then leave the scene
	public void Depart () {
		if (departing) return;
		departing = true;
		leaveAt = Time.time + departTime;
		if (krog != null) {
			Vector3 away = transform.position - krog.transform.position;
			away.y = 0;
			if (away != Vector3.zero) transform.rotation = Quaternion.LookRotation(away);
		}
	}
}
