using UnityEngine;
using System.Collections;

public class SmoothFollowWhaleDog : MonoBehaviour {

	public Transform target;
	public float distance = 20;
	public float height = 20;

	// Follows Krog unless a target was set in the Inspector
	void Start () {
		if (target == null) {
			GameObject player = GameObject.FindWithTag("Player");
			if (player != null) target = player.transform;
		}
	}

	// Camera moves after everything else has moved this frame
	void LateUpdate () {
		if (target == null) return;
		transform.position = target.position - Vector3.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}

	// Follow someone else (SendMessage("ChangeTarget", x.transform))
	public void ChangeTarget (Transform newTarget) {
		target = newTarget;
	}

	// Stop following so a cutscene can place the camera itself
	public void DestroyCamera () {
		enabled = false;
	}
}
