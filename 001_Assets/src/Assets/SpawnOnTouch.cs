/*
 * Spawns WhatWillISpawn one unit above this object the first time something tagged Player or
 * PlayerMesh collides with it; HaveISpawnedIt then blocks any further spawns.
 */
using UnityEngine;

[System.Serializable]
public class SpawnOnTouch : MonoBehaviour {
	public GameObject WhatWillISpawn;
	public bool HaveISpawnedIt;
	
	public void Start () {
	
	}
	
	public void Update () {
	
	}
	
	public void OnCollisionEnter (Collision other) {
		if ((other.gameObject.tag == "Player") || (other.gameObject.tag == "PlayerMesh")) {
			if (!(HaveISpawnedIt)) {
				HaveISpawnedIt = true;
				Instantiate(WhatWillISpawn, (transform.position + new Vector3(0, 1, 0)), transform.rotation);
			}
		}
	}
	
	public void Main () {
	
	}
}
