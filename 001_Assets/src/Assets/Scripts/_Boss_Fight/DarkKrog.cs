/*
 * Drives a flying enemy that chases the player inside its trigger, fires a zap beam at a targeting
 * sphere, and can only be damaged while it recharges. The string state is shared by the trigger
 * callback, Update and three coroutines: pursue leads to attacking (Attack) and back to pursue, or
 * to recharge once charges run out. Recharge ends either at the chargeCount deadline in Update or
 * when the Recharge coroutine finishes. The beam hurts only through the lethal flag on the
 * sphere's CensorTarget.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class DarkKrog : MonoBehaviour
{
	public GameObject player;
	public Vector3 targetDir;
	public int DistanceFromPlayer;
	public bool catchUp;
	public int speed;
	public int ceiling;
	public bool following;
	public bool departing;
	public bool delayEntry;
	public float delayTime;
	public string state;
	public GameObject chargeParticle;
	public GameObject zapSource;
	public LineRenderer lineRenderer;
	public AudioClip cursorAttack;
	public ClickToMove krog;
	public float naturalY;
	public int charges;
	public float chargeTime;
	public float chargeCount;
	public Transform targetZap;
	public GameObject hitFX;
	public int Health;
	public GameObject deathFX;
	public GameObject targetingSphere;
	public CensorTarget targetScript;
	public bool delay;
	public float timer;
	public bool captain;
	public GameObject headArmor;
	public GameObject shoulderArmor1;
	public GameObject shoulderArmor2;
	public DarkKrog()
	{
		ceiling = 50;
		following = true;
		delayTime = 4;
		state = "pursue";
		charges = 3;
		chargeTime = 5;
		Health = 2;
	}

	public virtual void Start()
	{
		targetScript = (CensorTarget)targetingSphere.GetComponent(typeof(CensorTarget));
		player = GameObject.FindWithTag("Player");
		krog = (ClickToMove)player.GetComponent(typeof(ClickToMove));
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player" && state == "pursue")
		{
			// This is the squared distance, truncated to int, so the thresholds below are squared:
			// 150, 60 and 30 are about 12.2, 7.7 and 5.5 units.
			DistanceFromPlayer = (int)((player.transform.position - transform.position).sqrMagnitude);
			if (state == "pursue")
			{
				// Speed is (d × 0.02)², so it rises with the fourth power of real distance. A
				// value of 500 gives 100 units per second, 150 gives 9, and anything below 50
				// truncates to 0.
				speed = (int)(DistanceFromPlayer * 0.02f * (DistanceFromPlayer * 0.02f));
				transform.Translate(Vector3.forward * Time.deltaTime * speed);
				if (!animation.IsPlaying("walk"))
					animation.Play("walk");
			}
			// A charge is spent before Attack starts. Leaving pursue stops this whole block from
			// running again until the attack ends.
			if (DistanceFromPlayer < 150 && state == "pursue" && charges > 0)
			{
				charges--;
				print("attacking" + Time.time);
				state = "attacking";
				StartCoroutine(Attack());
			}
			// Both branches ease the height toward naturalY + 5, faster when far away; at exactly
			// 60 neither runs.
			if (DistanceFromPlayer < 60 && state != "recharge")
			{
				Vector3 temp = transform.position;
				temp.y = Mathf.Lerp(transform.position.y, naturalY + 5, Time.deltaTime * 5);
				transform.position = temp;
			}
			if (DistanceFromPlayer > 60)
			{
				Vector3 temp = transform.position;
				temp.y = Mathf.Lerp(transform.position.y, naturalY + 5, Time.deltaTime * 6);
				transform.position = temp;
			}
		}
	}

	public virtual void Update()
	{
		// Only the death check runs until Time.time passes timer.
		if (Time.time > timer)
		{
			if (animation.IsPlaying("walk"))
			{
				LookAtPlayer(7);
			}
			if (state == "recharge")
			{
				Vector3 temp = transform.position;
				temp.y = Mathf.Lerp(transform.position.y, player.transform.position.y, Time.deltaTime * 4);
				transform.position = temp;
				if (!animation.IsPlaying("recharge"))
					animation.Play("recharge");
				// Recharge can end here at the chargeCount deadline, chargeTime (5 s) after the
				// last attack, even before the Recharge coroutine refills charges. With no charges
				// left, pursuit does not attack until that refill.
				if (Time.time >= chargeCount)
					state = "pursue";

				//if player hits darkkrog
				DistanceFromPlayer = (int)((player.transform.position - transform.position).sqrMagnitude);
				// Hit is started only here, so a dash within about 5.5 units during recharge is
				// what damages this enemy.
				if (DistanceFromPlayer < 30 && ClickToMove.Dashing == true)
				{
					state = "hit";
					StartCoroutine(Hit());
				}
			}
			// Clears lethality whenever the attack animation is not playing, as a backstop to the
			// reset in Attack.
			if (!animation.IsPlaying("attack"))
			{
				if (targetScript != null)
					targetScript.lethal = false;
			}
			// While the beam is visible, its ends follow the zap source and the sphere, and its
			// width is picked again at random each frame to make it flicker.
			if (lineRenderer.renderer.enabled == true)
			{
				lineRenderer.SetPosition(0, zapSource.transform.position);
				lineRenderer.SetPosition(1, targetingSphere.transform.position);
				lineRenderer.SetWidth(UnityEngine.Random.Range(0.1f,0.5f),UnityEngine.Random.Range (0.5f,2));
			}
		}
		if (Health <= 0)
		{
			Instantiate(deathFX, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

	public virtual IEnumerator Hit()
	{
		Instantiate(hitFX, transform.position, transform.rotation);
		// With Health 1 or less the hit is fatal. Otherwise one point is lost and the enemy pauses
		// 1–2 s in beinghit before pursuing again. A captain starting at 3 loses its shoulder
		// armor on the first hit, its head armor on the second, and dies on the third.
		if (Health <= 1)
		{
			Instantiate(deathFX, transform.position, transform.rotation);
			Destroy(gameObject);
		}
		if (Health > 1)
		{
			state = "beinghit";
			Health--;
			//if we are a captain...
			if (captain)
			{
				//destroy upper shoulder and head armor
				if (Health == 2 && shoulderArmor1 != null)
				{
					Destroy(shoulderArmor1);
					Destroy(shoulderArmor2);
				}
				if (Health == 1 && headArmor != null)
				{
					Destroy(headArmor);
				}
			}
			animation.Play("hit");
			yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 2f));
			state = "pursue";
		}
	}

	public virtual IEnumerator Attack()
	{
		LookAtPlayer(1);
		// The sphere is placed once, so the beam lands where the player stood when the attack
		// began, after a wind-up of 0.2–0.5 s.
		targetingSphere.transform.position = player.transform.position;
		state = "attacking";
		GameObject chargeFX = (GameObject)Instantiate(chargeParticle, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
		chargeFX.transform.parent = zapSource.transform;
		chargeFX.transform.localPosition = new Vector3(0, 0, 0);
		animation.Play("attack");
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.5f));
		lineRenderer.renderer.enabled = true;
		audio.PlayOneShot(cursorAttack);
		// Lethal only for the 0.3 s that the beam is drawn.
		targetScript.lethal = true;
		lineRenderer.SetPosition(0, zapSource.transform.position);
		lineRenderer.SetPosition(1, targetingSphere.transform.position);
		lineRenderer.SetWidth(UnityEngine.Random.Range(0.1f,0.5f),UnityEngine.Random.Range (0.5f,2));
		yield return new WaitForSeconds(0.3f);
		lineRenderer.renderer.enabled = false;
		targetScript.lethal = false;
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.4f, 1));
		Destroy(chargeFX);
		// With no charges left, it sets the deadline that Update checks and starts Recharge;
		// otherwise it goes back to pursue.
		if (charges == 0)
		{
			chargeCount = chargeTime + Time.time;
			state = "recharge";
			StartCoroutine(Recharge());
		}
		else
			state = "pursue";
	}

	public virtual void LookAtPlayer(int amt)
	{
		// Aims at a point amt units above the player. Clearing the rotation's x and z components
		// then keeps the turn mostly about the vertical axis.
		targetDir = player.transform.position + new Vector3(0,amt,0) - transform.position;
		transform.rotation = Quaternion.LookRotation(targetDir);
		Quaternion rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
	}

	public virtual IEnumerator Recharge()
	{
		animation.Play("recharge");
		// The int overloads of Random.Range exclude the maximum, so the wait is 4, 5 or 6 seconds
		// and the refill is 2 or 3 charges.
		yield return new WaitForSeconds(UnityEngine.Random.Range(4, 7));
		charges = UnityEngine.Random.Range(2, 4);
		state = "pursue";
	}
	public virtual void Main()
	{
	}
}
