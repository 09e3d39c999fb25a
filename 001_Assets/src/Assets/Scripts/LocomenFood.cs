/*
 * Drives an edible enemy through a string-based state machine. Trigger callbacks pick "pursue",
 * "attack" or "attacked" from the player's distance, line of sight and ClickToMove.Dashing, and
 * FixedUpdate acts on that state by moving, animating, hurting the player or starting GetEaten.
 * Each instance adds one to krog.trackEnemyTotal at start, and one to krog.trackEnemy if it dies
 * through the die animation. GetEaten reads the shared level00vars.locoInMouth flag: if nothing is
 * being carried, a carried copy (mouthLoco) goes into the player's jaw and the tutorial arrow
 * advances; otherwise this Locoman just dies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LocomenFood : MonoBehaviour {

	public GameObject target;
	public GameObject HitParticle;
	public GameObject SingParticle;
	public float meleeRange = 5.5f;
	public int locoHealth;
	public bool singer;
	public int LocoSpeed = 10;
	public AudioClip GetHit;
	public AudioClip GiveHit;
	public AudioClip Die;
	public AudioClip song;
	public ClickToMove krog;
	public float playerDistance = 100;
	public string state = "idle";
	public level00vars lev;
	public GameObject mouthLoco;
	public Tutorial_Arrows guideArrow;
	
	// Use this for initialization
	public virtual void Start () {
		GameObject guideArrowObject = GameObject.Find ("guideArrow");
		guideArrow = guideArrowObject.GetComponent("Tutorial_Arrows") as Tutorial_Arrows;
		
		GameObject levelChecker = GameObject.Find("Level00_CastleGarden");
		lev = levelChecker.GetComponent(typeof(level00vars)) as level00vars;
		
		 target = GameObject.FindGameObjectWithTag("Player");
		krog = target.GetComponent(typeof(ClickToMove)) as ClickToMove;
		// Counts each spawned Locoman once; GetEaten raises the matching trackEnemy count when one
		// dies.
		krog.trackEnemyTotal += 1;
	}
	
	public virtual void OnTriggerStay ( Collider whoTriggered  ) {
		RaycastHit hit = new RaycastHit();
		if (krog.Health > 0 && locoHealth > 0) {
			if (whoTriggered.gameObject.tag == "Player" && state != "attacking") {
				transform.LookAt(target.transform);
				// The ray starts one unit above the pivot after the Locoman turns to the player,
				// so the state only changes while the first thing hit is the player.
				if (Physics.Raycast (transform.position + transform.up, transform.forward, out hit)) {
					if (hit.transform.tag == "Player") {
						print (playerDistance);
						playerDistance = Vector3.Distance(transform.position, target.transform.position);
						if (playerDistance > meleeRange) {
							state = "pursue";
							print ("changing state to Pursue");
						}
						
						// A distance exactly equal to meleeRange passes neither test and leaves
						// the state as it is.
						if (playerDistance < meleeRange) {
							if (ClickToMove.Dashing && state != "attacked" && state != "recovering" && state != "dying") {
								state = "attacked";
								print ("changing state to attacked");
							}
							
							// When the player is in range but not dashing, only a pursuing Locoman
							// switches to attack; other states carry on.
							if (!(ClickToMove.Dashing) && state == "pursue") {
								state = "attack";
								print ("changing state to attack");
							}
						}
					}
				}
			}
		}
	}
	
	public virtual void OnTriggerExit ( Collider whoTriggered  ) {
		if (whoTriggered.tag == "Player") {
			state = "idle";
		}
	}
	
	public virtual void FixedUpdate () {
		if (krog.Health > 0) {
			if (state == "pursue") {
				transform.LookAt(target.transform);
				playerDistance = Vector3.Distance(transform.position, target.transform.position);
				transform.Translate(Vector3.forward * Time.deltaTime * LocoSpeed);
				if (!(animation.IsPlaying("walk"))) animation.Play("walk");
				// With the default meleeRange of 5.5, pursuit turns into an attack under 7.5
				// units, before OnTriggerStay's own melee test applies.
				if (playerDistance < meleeRange + 2) state = "attack";
			}
			
			if (state == "attack") {
				if (!(animation.IsPlaying("attack"))) animation.CrossFade("attack");
				// Damage is dealt only after the attack clip has played for more than one second.
				if (animation["attack"].time > 1) state = "attacking";
			}
			
			if (state == "attacking") {
				audio.PlayOneShot (GiveHit);
				krog.IsBeingHit = true;
				krog.Health -= 1;
				GameObject bloodParticle = (GameObject) Instantiate (HitParticle, new Vector3(target.transform.position.x, target.transform.position.y + 2, target.transform.position.z), target.transform.rotation);
				// Rewinding the clip and going back to pursue means each pass through "attacking"
				// takes exactly one Health from the player.
				animation["attack"].time = 0;
				state = "pursue";
			}
			
			// Started on each fixed step while the state is "attacked". GetEaten sets "dead"
			// before its first yield, so it starts only once per hit.
			if (state == "attacked") StartCoroutine(GetEaten());
			
			if (state == "idle") {
				if (!(animation.IsPlaying("idle")) && !(singer)) animation.Play("idle");
				if (!(animation.IsPlaying("sing")) && singer == true) {
					animation.Play("sing");
					audio.PlayOneShot (song);
				}
			}
		}
	}
	
	public virtual IEnumerator GetEaten () {
		if (!(animation.IsPlaying("hit"))) {
			animation.Play("hit");
			audio.PlayOneShot (GetHit);
		}
		// Only one Locoman can be carried at a time. The copy's LocomenInMouth sets locoInMouth to
		// true in its Start, so Locomen eaten after that take the dying branch below.
		if (lev.locoInMouth == false) {
			GameObject krogJaw = GameObject.Find("j_jaw_mid");
			GameObject deadLoco = (GameObject) Instantiate (mouthLoco);
			
			deadLoco.transform.parent = krogJaw.transform;
			// Fixed offset and angle in the jaw bone's local space.
			deadLoco.transform.localPosition = new Vector3(-.18375f, .607f, -.248f);
			deadLoco.transform.localRotation = Quaternion.Euler(34.24f,284.4f,8.21f);
			
			guideArrow.progress += 1;
			state = "dead";
			Destroy(this.gameObject);
		}
		
		// If the first branch has already set the state to "dead", this block is skipped.
		if (lev.locoInMouth == true && state != "dead") {
			state = "dead";
			locoHealth = 0;
			audio.PlayOneShot (Die);
			if (!(animation.IsPlaying("die"))) {
				animation.Play("die");
				collider.enabled = false;
				// The collider is switched off first, so no more trigger calls reach this Locoman
				// during the 0.7 second die animation.
				yield return new WaitForSeconds(.7f);
				krog.trackEnemy += 1;
				Destroy(this.gameObject);
			}
		}
	}
	
	public virtual void LateUpdate () {
		if (target == null ) Destroy (this.gameObject);
	}
	
	public virtual void Main () {
	}
}
