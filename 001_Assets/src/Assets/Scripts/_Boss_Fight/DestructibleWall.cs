/*
 * Stops a dashing player on contact, stunning them and ending the dash. It breaks open only when
 * the player's colour equals thisColor, which is green unless set otherwise. Stay is handled as
 * well as Enter, so a dash begun while already touching still counts.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class DestructibleWall : MonoBehaviour
{
	public GameObject target;
	public AudioClip BreakSound;
	public string thisColor = "green";
	public ClickToMove krog;
	public DestructibleWall()
	{
	}

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player");
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		Dashed(collision.gameObject.tag);
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		Dashed(collision.gameObject.tag);
	}

	public virtual void Dashed(object isPlayer)
	{
		if (object.Equals(isPlayer, "Player"))
			StartCoroutine(Smashed());
	}

	public virtual IEnumerator Smashed()
	{
		if (ClickToMove.Dashing == true)
		{
			krog.Stunned = true;
			// Dashing is cleared at once, so later contact frames start coroutines that do
			// nothing.
			ClickToMove.Dashing = false;
			//this is where color matching comes into play
			if (ClickToMove.krogColor == thisColor)
			{
				audio.PlayOneShot(BreakSound);
				animation.Play("brokethrough");
				yield return new WaitForSeconds(0.2f);
				// The collider stays on for 0.2 s of the break animation before the player can
				// pass.
				collider.enabled = false;
			}
		}
	}
	public virtual void Main()
	{
	}
}
