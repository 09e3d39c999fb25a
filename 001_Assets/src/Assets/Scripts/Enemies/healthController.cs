/*
 * Handles enemy health and damage intake. Contact with the dashing player object whaledog
 * subtracts playerAttack, which Start derives from a saved upgrade level. The hit then starts
 * either GetHit, which pauses movementController for the hit animation, or Die, which strips the
 * AI components, plays the death animation and removes the enemy. Update sinks a dead body into
 * the ground once its death animation is half over.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class healthController : MonoBehaviour
{
	
	public float health;
	public string deathAnimation;
	public GameObject spawnOnDeath;
	
	public bool beingAttacked;
	public string hitAnimation;
	
	public AudioClip soundHit;
	public AudioClip soundDie;
	
	public float playerAttack;
	public string playerAttackVar;
	
	public movementController movement;
	public meleeAttackController meleeAttack;
	
	public GameObject hitEffect;
	
	public bool mortal;
	
	public healthController ()
	{
		health = 1;
		deathAnimation = "die";
		hitAnimation = "hit";
		playerAttackVar = "KrogAttack";
		mortal = true;
	}
	
	public void Start ()
	{
		hitEffect = Resources.Load ("Effects/HitParticle", typeof(GameObject)) as GameObject;
		meleeAttack = (meleeAttackController) GetComponent(typeof(meleeAttackController));
		movement = (movementController) GetComponent(typeof(movementController));
		// GetInt returns 0 when the key is unset, giving 1; level 2 gives 1 + 2 * 0.5 = 2.
		playerAttack = 1 + (PlayerPrefs.GetInt ("krogAttackLevel") * 0.5f);
	}
	
	public void Update ()
	{
		// For a 2-second death animation, the body starts sinking 0.05 units per frame after 1
		// second.
		if( mortal && health <= 0 && !(animation[deathAnimation].time <= animation[deathAnimation].length * 0.5f) ) {
			Vector3 pos = transform.position;
			pos.y = pos.y - 0.05f;
			transform.position = pos;
		}
	}
	
	public IEnumerator Die ()
	{
		// Removing these stops chasing, attacking and ground snapping, so none of them can move
		// the body while it sinks.
		Destroy ((movementController) GetComponent(typeof(movementController)));
		Destroy ((meleeAttackController) GetComponent(typeof(meleeAttackController)));
		Destroy ((stayGrounded) GetComponent(typeof(stayGrounded)));
		
		// Disabling the collider ends any further player contact while the enemy is dying.
		collider.enabled = false;
		
		Instantiate (hitEffect, transform.position, Quaternion.identity);
		
		if( soundDie )
			audio.PlayOneShot(soundDie);
		
		if( deathAnimation != string.Empty )
		{
			animation.Play (deathAnimation);
			// The spawn and removal wait for the full death clip; with an empty deathAnimation,
			// the branch below does both at once.
			yield return new WaitForSeconds (animation[deathAnimation].length);
			if( spawnOnDeath )
				Instantiate (spawnOnDeath, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		
		if( deathAnimation == string.Empty )
		{
			if( spawnOnDeath )
				Instantiate (spawnOnDeath, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
	}
	
	public void OnCollisionStay (Collision other)
	{
		// beingAttacked limits a single dash contact to one hit; GetHit clears it after the hit
		// animation, while Die leaves it set.
		if( other.gameObject.tag == "Player" && !(animation.IsPlaying(hitAnimation)) && other.gameObject.name == "whaledog" && ClickToMove.Dashing == true && !beingAttacked )
		{
			if( (movementController) GetComponent(typeof(movementController))) ((movementController) GetComponent(typeof(movementController))).enabled = false;
			if( (meleeAttackController) GetComponent (typeof(meleeAttackController))) ((meleeAttackController) GetComponent (typeof(meleeAttackController))).enabled = false;
			beingAttacked = true;
			health -= playerAttack;
	
			if( health <= 0 )
				StartCoroutine_Auto(Die ());
	
			if( health > 0 ) {
				StartCoroutine_Auto(GetHit ());
	
			}
		}
	}
	
	public IEnumerator GetHit ()
	{
		if( soundHit )
			audio.PlayOneShot(soundHit);
		
		Instantiate (hitEffect, transform.position, Quaternion.identity);
		((movementController) GetComponent(typeof(movementController))).enabled = false;
		animation.Play (hitAnimation);
		yield return new WaitForSeconds (animation[hitAnimation].length);
		// Ends the player's dash as the enemy recovers; only movementController is re-enabled
		// here.
		ClickToMove.Dashing = false;
		beingAttacked = false;
		((movementController) GetComponent(typeof(movementController))).enabled = true;
	}
}
