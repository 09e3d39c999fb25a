/*
 * Makes an object edible: when the player dashes into it, EatIt removes its physics, runs Krog's
 * Eat coroutine (plus three GettingHit calls 0.1 seconds apart for the two black plant names), can
 * recolour Krog, heals Krog up to MaxHealth, spawns EatSound and destroys itself about 0.3 seconds
 * later. ate blocks restarts on later collision frames, and ateMove makes Update pull the object
 * toward a point above target while shrinking it.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class EatColor : MonoBehaviour
{
	public GameObject EatSound;
	public int myHealAmount;
	public GameObject target;
	public string ChangeColor;
	public int ColorIndex;
	public ClickToMove Krog;
	public bool colorChange;
	public bool ate;
	public bool ateMove;
	public bool movesWhenEaten;
	public EatColor()
	{
		myHealAmount = 5;
		ChangeColor = "gray";
		colorChange = true;
		movesWhenEaten = true;
	}

	public virtual void Start()
	{
		if (GameObject.FindWithTag("Player") != null)
		{
			target = GameObject.FindWithTag("Player");
			Krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
		}
		// Without a Player, target falls back to this object so Update's Lerp still has a
		// position, but Krog stays unassigned.
		if (GameObject.FindWithTag("Player") == null)
		{
			target = gameObject;
		}
	}

	public virtual void OnCollisionStay(Collision other)
	{
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerMesh")
		{
			if (ClickToMove.Dashing == true)
			{
				if (!ate)
				{
					StartCoroutine(EatIt());
				}
			}
		}
	}

	public virtual IEnumerator EatIt()
	{
		// While target plays drinkpool nothing happens and ate stays false, so the next
		// OnCollisionStay frame tries again.
		if (!target.animation.IsPlaying("drinkpool"))
		{
			if (rigidbody)
			{
				Destroy(rigidbody);
			}
			if (collider)
			{
				Destroy(collider);
			}
			if (collider)
			{
				Destroy(collider);
			}
			if (collider)
			{
				Destroy(collider);
			}
			ate = true;
			if (this.name == "LocoplantLeftovers_Black" || this.name == "LocoPlantBuddingBlack")
			{
				Krog.StartCoroutine(Krog.GettingHit());
				yield return new WaitForSeconds(0.1f);
				Krog.StartCoroutine(Krog.GettingHit());
				yield return new WaitForSeconds(0.1f);
				Krog.StartCoroutine(Krog.GettingHit());
			}
			Krog.StartCoroutine(Krog.Eat(false));
			yield return new WaitForSeconds(0.1f);
			ateMove = true;
			GameObject NoisyEater = (GameObject)Instantiate(EatSound, target.transform.position, transform.rotation);
			if (colorChange)
			{
				Krog.ChangeColor(ColorIndex);
				ClickToMove.krogColor = ChangeColor;
			}
			// Healing is clamped after adding: Health 18 plus myHealAmount 5 gives 23, which
			// MaxHealth 20 cuts back to 20.
			Krog.Health += myHealAmount;
			if (Krog.Health > Krog.MaxHealth)
			{
				Krog.Health = Krog.MaxHealth;
			}
			yield return new WaitForSeconds(0.2f);
			Destroy(gameObject);
		}
	}

	public virtual void Update()
	{
		if (ateMove == true)
		{
			if (movesWhenEaten)
			{
				transform.position = Vector3.Lerp(transform.position, target.transform.position + new Vector3(0, 2, 0), Time.deltaTime * 20);
				transform.localScale = Vector3.Lerp(transform.localScale, transform.localScale / 2, Time.deltaTime * 20);
			}
		}
	}

	public virtual void Main()
	{
	}
}
