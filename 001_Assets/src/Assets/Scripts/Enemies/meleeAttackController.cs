/*
 * Melee attack for an enemy, started by movementController when the player is in range. The
 * coroutine freezes movement, plays the attack animation and waits attackDelay. Only if a forward
 * raycast still finds the player within meleeRange does it spawn hurtBubble objects through
 * CreateDamage and wait out the animation, before movement resumes. Awake caches the sibling
 * components and needs a SphereCollider.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class meleeAttackController : MonoBehaviour
{
	public movementController movement;
	public healthController health;
	
	public string attackAnimation;
	
	public float attackDelay;
	public int attackStrength;
	
	public AudioClip soundAttack;
	
	public bool commitAttackDirection = true;
	public float attackDistance = 5;
	
	public float colRadius;
	
	public GameObject hurtBubble;
	
	public bool randomizeAttackAnimation;
	/// <summary>
	/// Must be non-empty when randomizeAttackAnimation is set, since an index is drawn from its
	/// length.
	/// </summary>
	public string[] randomAttacks;
	public float bubbleDistanceForward = 2;
	
	public meleeAttackController ()
	{
		attackAnimation = "attack";
		attackDelay = 0.8f;
		attackStrength = 1;
	}
	
	public void Awake ()
	{
		if( hurtBubble == null )
			hurtBubble = Resources.Load ("hurtBubble") as GameObject;
		
		colRadius = (collider as SphereCollider).radius;
		
		movement = (movementController) GetComponent(typeof(movementController));
		health = (healthController) GetComponent(typeof(healthController));
	}
	
	public void Update ()
	{
		// With commitAttackDirection off, the enemy keeps turning to face the player while the
		// attack plays.
		if( commitAttackDirection == false && animation.IsPlaying(attackAnimation))
			transform.LookAt( movement.playerTarget.transform.position );
	}
	
	
	public IEnumerator MeleeAttack ()
	{
		if( randomizeAttackAnimation ) {
			int randomA = Random.Range (0, randomAttacks.Length);
			attackAnimation = randomAttacks[randomA];
		}
		
		if( !(animation.IsPlaying(attackAnimation)) && !health.beingAttacked )
		{
			// Movement stays disabled for the whole swing, so Chase cannot restart the attack
			// meanwhile.
			movement.enabled = false;
			
			if( !(string.IsNullOrEmpty(attackAnimation)) )
			{
				animation.Play (attackAnimation);
				yield return new WaitForSeconds (attackDelay);
				
				if( Physics.Raycast(transform.position + new Vector3(0, 1, 0), transform.forward, out movement.walkCastHit, movement.layerMask) ) {
					if( movement.walkCastHit.distance <= movement.meleeRange && movement.walkCastHit.collider.name == movement.playerTarget.name && !health.beingAttacked ) {
						audio.PlayOneShot(soundAttack);
						CreateDamage ();
						// Waits out the rest of the clip: a 1.2-second animation with the 0.8
						// delay waits 0.4 seconds more.
						yield return new WaitForSeconds (animation[attackAnimation].length - attackDelay);
					}
				}
				else {
					animation.Stop ();
					movement.enabled = true;
				}
				
				movement.enabled = true;
			}
			
			movement.enabled = true;
		}
	}
	
	public void CreateDamage()
	{
		for( int hitNum = 0; hitNum < attackStrength; hitNum++ )
		{
			// Each bubble sits colRadius above the pivot and bubbleDistanceForward ahead;
			// attackStrength 1 spawns one.
			Instantiate(hurtBubble, transform.position + new Vector3(0, colRadius, 0) + (transform.forward * bubbleDistanceForward), transform.rotation);
		}
	}
}
