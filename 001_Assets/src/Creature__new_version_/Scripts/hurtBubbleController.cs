/*
 * When spawned, sphere-casts forward over twice its radius. If the cast meets the collider named
 * "whaledog" tagged "Player", it spawns the hit effect, starts that object's GettingHit coroutine,
 * takes one Health and destroys itself. Otherwise it stays, and while knockBack is set, Update
 * makes its collider solid and eases its scale toward 4.
 */
using System;
using UnityEngine;

[System.Serializable]
public class hurtBubbleController : MonoBehaviour {
	public ClickToMove krog;
	public GameObject hitEffect;
	public bool knockBack;
	
	public void Start () {
		var hit = new RaycastHit();
		var sphere = (collider as SphereCollider);
		if (Physics.SphereCast(transform.position, sphere.radius, transform.forward, out hit, (sphere.radius * 2))) {
			if (((hit.collider.tag == "Player") && (hit.collider.name == "whaledog"))) {
				if (hitEffect == null) {
					hitEffect = Resources.Load("Effects/HitParticle") as GameObject;
				}
				Instantiate(hitEffect, transform.position, Quaternion.identity);
				krog = (hit.collider.gameObject.GetComponent(typeof(ClickToMove)) as ClickToMove);
				krog.StartCoroutine(krog.GettingHit());
				krog.Health -= 1;
				Destroy(gameObject);
			}
		}
	}
	
	public void Update () {
		if (knockBack) {
			collider.isTrigger = false;
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(4, 4, 4), (Time.deltaTime * 10));
		}
	}
	
	public void Main () {
	
	}
}
