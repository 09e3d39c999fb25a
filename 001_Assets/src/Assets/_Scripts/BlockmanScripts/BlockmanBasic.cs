/*
 * Controls a ground enemy that, once the player is inside its trigger, turns toward the player,
 * walks in until within missile range and then keeps lobbing projectiles. Start finds the object
 * tagged Player and its ClickToMove component. That component supplies the player's health and
 * attack value and holds two counters this enemy updates. Trigger callbacks call MoveToPlayer,
 * which sets MissileAttacking, and Update then starts AttackPlayerMissile every frame until a
 * shot's wait clears the flag. Contact with the player while the static ClickToMove.Dashing is set
 * runs WasAttacked, where Stunned blocks both repeated damage and further shooting until recovery.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class BlockmanBasic : MonoBehaviour
{
	public GameObject target;
	public GameObject HitParticle;
	public int MeleeRange = 25;
	/// <summary>
	/// Compared against a squared distance, so 100 means 10 units.
	/// </summary>
	public int MissileRange = 100;
	public bool Stunned;
	public int Health = 3;
	public bool CanAttack = true;
	public bool Passive = true;
	public int blockSpeed = 5;
	public AudioClip GetHit;
	public AudioClip meleeSound;
	public AudioClip missileSound;
	public AudioClip Die;
	public int DistanceFromPlayer;
	public Vector3 targetDir;
	public Transform projectile;
	public bool MissileAttacking;
	public ClickToMove krog;
	public float recoveryTime = 1;

	public virtual void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player");
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
		// Counted once per enemy; WasAttacked adds to trackEnemy when this enemy dies.
		krog.trackEnemyTotal += 1;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// Collision callbacks fire on every contact frame, but Stunned in WasAttacked keeps these
		// repeated starts to one hit per recovery period.
		if (collision.gameObject.tag == "Player" && ClickToMove.Dashing == true)
			StartCoroutine(WasAttacked());
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		if (collision.gameObject.tag == "Player" && ClickToMove.Dashing == true)
			StartCoroutine(WasAttacked());
	}

	public virtual void Update()
	{
		if (!(krog.Health <= 0))
		{
			if (MissileAttacking == true && !(Stunned))
				StartCoroutine(AttackPlayerMissile());
			if (!(MissileAttacking) && Passive == true && !(animation.IsPlaying("idle")))
				animation.Play("idle");
		}
	}

	public virtual void OnTriggerEnter(Collider whoTriggered)
	{
		if (whoTriggered.tag == "Player" && !(Stunned) && !(krog.Health <= 0))
		{
			Passive = false;
			MoveToPlayer();
		}
	}

	public virtual void OnTriggerStay(Collider whoTriggered)
	{
		if (whoTriggered.tag == "Player" && !(Stunned) && !(krog.Health <= 0))
		{
			Passive = false;
			MoveToPlayer();
		}
	}

	public virtual void OnTriggerExit(Collider whoTriggered)
	{
		Passive = true;
	}

	public virtual void MoveToPlayer()
	{
		targetDir = target.transform.position - transform.position;
		transform.rotation = Quaternion.LookRotation(targetDir);
		// Squared distance truncated to int; at exactly MissileRange neither branch below runs.
		DistanceFromPlayer = (int)(target.transform.position - transform.position).sqrMagnitude;
		Vector3 angles = transform.eulerAngles;
		angles.x = 0;
		transform.eulerAngles = angles;
		if (DistanceFromPlayer < MissileRange)
			MissileAttacking = true;
		if (DistanceFromPlayer > MissileRange)
		{
			audio.Stop();
			transform.Translate(Vector3.forward * Time.deltaTime * blockSpeed);
			if (!(animation.IsPlaying("walk")))
				animation.Play("walk");
		}
	}

	public virtual IEnumerator AttackPlayerMissile()
	{
		int shootForce = 8000;
		targetDir = target.transform.position - transform.position;
		transform.rotation = Quaternion.LookRotation(targetDir);
		if (!(animation.IsPlaying("attackranged")))
		{
			audio.Stop();
			animation.CrossFade("attackranged");
			audio.PlayOneShot(missileSound);
		}
		// Shoots only once the clip is past 1 second, and CanAttack blocks the other coroutines
		// Update starts meanwhile, so one projectile leaves per 1.4 second cycle.
		if (!(animation["attackranged"].time <= 1) && CanAttack == true)
		{
			if (CanAttack == true)
			{
				CanAttack = false;
				Transform clone = (Transform)Instantiate(projectile, transform.position + transform.forward * 2 + transform.up, transform.rotation);
				// 8000 forward plus 6400 up gives an arcing shot.
				clone.rigidbody.AddForce(transform.forward * shootForce);
				clone.rigidbody.AddForce(transform.up * (shootForce * 0.8f));
			}
			yield return new WaitForSeconds(1.4f);
			animation["attackranged"].time = 0;
			CanAttack = true;
			MissileAttacking = false;
		}
	}

	public virtual IEnumerator WasAttacked()
	{
		if (!(Stunned))
		{
			Stunned = true;
			GameObject HitEffect = (GameObject)Instantiate(HitParticle, new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), transform.rotation);
			if (Health <= 1)
			{
				Health = 0;
				if (!(animation.IsPlaying("die")))
				{
					audio.PlayOneShot(Die);
					animation.Play("die");
				}
				krog.trackEnemy += 1;
				collider.enabled = false;
				yield return new WaitForSeconds(recoveryTime * 0.8f);
				Destroy(gameObject);
			}
			if (Health > 1)
			{
				if (!(animation.IsPlaying("hit")))
				{
					animation.Play("hit");
					audio.PlayOneShot(GetHit);
				}
				// Example: with krogAttack 1, Health 3 drops to 2, then to 1, and the third hit
				// takes the death branch.
				Health = (int)(Health - krog.krogAttack);
				yield return new WaitForSeconds(recoveryTime);
				Stunned = false;
				// Integer Random.Range excludes its max, so a speed of 5 becomes 4 to 7.
				blockSpeed = Random.Range(blockSpeed - 1, blockSpeed + 3);
			}
		}
	}

	public void Main()
	{
	}
}
