/*
 * A door that spawns soldiers and can be broken. While the player stays in its trigger, it
 * launches a soldier after each random interval. Once the player has drunk every pool, each dash
 * into it swaps in the next damaged mesh, pushes the player back and spawns two soldiers. At mesh
 * index 3 it spawns breaking particles and stops spawning.
 */
using UnityEngine;
using System.Collections;

public class cavedoor02 : MonoBehaviour {

	public Mesh[] baseMeshes;
	public int whichMesh;
	public bool activeSpawning = true;
	public int hatchSpeedmin = 1;
	public int hatchSpeedmax = 10;
	public int hatchSpeed;
	public int hatchTime;
	
	public GameObject hatchSoldier;
	GameObject playerTarget;
	
	public GameObject hitParticle;
	public GameObject breakingParticles;
	
	ClickToMove krog;
	
	public GameObject finishedMessage;
	
	void Start () {
		// Integer Random.Range excludes its maximum, so the defaults give a delay of 1 to 9
		// seconds.
		hatchSpeed = Random.Range(hatchSpeedmin,hatchSpeedmax);
		hatchTime = (int)Time.time;
		playerTarget = GameObject.FindGameObjectWithTag("Player");
		krog = playerTarget.GetComponent(typeof(ClickToMove)) as ClickToMove;
	}
	
	void OnCollisionEnter(Collision who) {
		if (who.gameObject.tag==("Player")) StartCoroutine(GetAttacked());
	}
	
	public IEnumerator GetAttacked () {
		// Until drankPools equals numberOfPools, collisions do nothing.
		if ((krog.numberOfPools==krog.drankPools)) {
			if ((ClickToMove.Dashing == true)&&(whichMesh<3)&&(activeSpawning==true)) {
				ClickToMove.Dashing = false;
				krog.krogBusy = true;
				// whichMesh is used as an index into baseMeshes up to 3, so that array needs at
				// least four meshes.
				whichMesh++;
			
				Instantiate(hitParticle, transform.position, transform.rotation);
			
				playerTarget.transform.Translate(Vector3.back*3);
			
				((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = baseMeshes[whichMesh];
				yield return new WaitForSeconds(0.2f);
				SpawnLocoman();
				SpawnLocoman();
				krog.krogBusy = false;
			}
			if (whichMesh==3) {
				if (activeSpawning==true) Instantiate(breakingParticles, transform.position, transform.rotation);
				yield return new WaitForSeconds(0.1f);
				activeSpawning=false;
			}
		}
	}
	
	void OnTriggerStay(Collider whoTrigger) {
		if ((whoTrigger.gameObject.tag==("Player"))&&(activeSpawning==true)) {
			// Time.time is a float, but hatchTime was truncated to whole seconds, so the real wait
			// can be up to a second longer.
			if ((Time.time-hatchTime)>hatchSpeed) {
				SpawnLocoman();
				hatchSpeed = Random.Range(hatchSpeedmin,hatchSpeedmax);
				hatchTime = (int)Time.time;
			}
		}
	}
	
	public void SpawnLocoman () {
		Vector3 spawnspot = transform.position+transform.forward*2;
		GameObject soldier = (GameObject)Instantiate(hatchSoldier, spawnspot, Random.rotation);
		soldier.rigidbody.AddForce(transform.forward*8000);
		
	}
}
