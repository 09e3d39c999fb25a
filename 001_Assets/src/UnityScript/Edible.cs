/*
 * Simpler eating behaviour: when the player dashes into this object, EatIt starts Krog's
 * Eat(true), removes rigidbody and collider, plays Take 001 if an animation exists, and after 0.4
 * seconds heals Krog capped at MaxHealth, spawns EatSound at the player and destroys itself. Once
 * ateMove is set, Update draws the object toward one unit above target.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class Edible : MonoBehaviour
{
	public GameObject EatSound;
	public GameObject target;
	public ClickToMove krog;
	public int healAmount;
	public bool ateMove;
	public Edible()
	{
		healAmount = 2;
	}

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player");
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
	}

	public virtual void OnCollisionStay(Collision other)
	{
		// Restarts are limited by EatIt removing the collider rather than by a flag.
		if (other.gameObject.tag == "Player" && ClickToMove.Dashing == true)
		{
			StartCoroutine(EatIt());
		}
	}

	public virtual IEnumerator EatIt()
	{
		krog.StartCoroutine(krog.Eat(true));
		if (rigidbody)
		{
			Destroy(rigidbody);
		}
		if (collider)
		{
			Destroy(collider);
		}
		yield return new WaitForSeconds(0.2f);
		if (gameObject.animation)
		{
			animation.Stop();
			animation.Play("Take 001");
		}
		ateMove = true;
		yield return new WaitForSeconds(0.2f);
		// Capped before adding: Health 19, healAmount 2 and MaxHealth 20 set Health to 20.
		if (krog.Health + healAmount > krog.MaxHealth)
		{
			krog.Health = krog.MaxHealth;
		}
		else
		{
			krog.Health += healAmount;
		}
		GameObject NoisyEater = (GameObject)Instantiate(EatSound, target.transform.position, transform.rotation);
		Destroy(gameObject);
	}

	public virtual void Update()
	{
		if (ateMove == true)
		{
			transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(0, 1, 0), Time.deltaTime * 20);
		}
	}

	public virtual void Main()
	{
	}
}
