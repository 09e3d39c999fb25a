/*
 * Stationary enemy that, while the player stays in its trigger, turns on the y axis toward them
 * and fires projectiles with a random force once its ranged clip passes 1 second. The reloading
 * flag lets only one pending cycle run at a time. CanAttack is false at start and after the player
 * exits, so the first cycle after entry is a wait with no shot.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class BlockmanTurret : MonoBehaviour
{
	public GameObject target;
	public ClickToMove krog;
	public bool CanAttack;
	public AudioClip missileSound;
	public Vector3 targetDir;
	public Transform projectile;
	public int minVelo = 4000;
	public int maxVelo = 10000;
	public bool reloading;

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player");
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
	}

	public virtual void OnTriggerExit(Collider who)
	{
		if (who.gameObject.tag == "Player")
			CanAttack = false;
	}

	public virtual IEnumerator OnTriggerStay(Collider who)
	{
		if (who.gameObject.tag == "Player")
		{
			// Integer range, so 4000 to 9999, and the same value pushes both forward and up.
			int shootForce = Random.Range(minVelo, maxVelo);
			targetDir = target.transform.position - transform.position;
			Vector3 angles = transform.eulerAngles;
			angles.y = Quaternion.LookRotation(targetDir).eulerAngles.y;
			transform.eulerAngles = angles;
			if (!(animation.IsPlaying("attackranged")))
			{
				audio.Stop();
				animation.CrossFade("attackranged");
				audio.PlayOneShot(missileSound);
			}
			if (!(animation["attackranged"].time <= 1) && !reloading)
			{
				reloading = true;
				if (CanAttack == true)
				{
					CanAttack = false;
					Transform clone = (Transform)Instantiate(projectile, transform.position + transform.forward * 2 + transform.up, transform.rotation);
					clone.rigidbody.AddForce(transform.forward * shootForce);
					clone.rigidbody.AddForce(transform.up * shootForce);
				}
				// CanAttack turns true only here, arming the next cycle.
				yield return new WaitForSeconds(Random.Range(1f, 2f));
				animation["attackranged"].time = 0;
				CanAttack = true;
				reloading = false;
			}
		}
	}

	public void Main()
	{
	}
}
