/*
 * The same dash-stopping wall, with the matching colour fixed to green. Any contact stuns a
 * dashing player and ends the dash, and only a green player breaks through, with the collider
 * turning off 0.2 s into the break animation.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class DestructibleWall_Green : MonoBehaviour
{
	public GameObject target;
	public AudioClip BreakSound;
	public ClickToMove krog;
	public DestructibleWall_Green()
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
		// The tag arrives as object, and object.Equals compares strings by content.
		if (object.Equals(isPlayer, "Player"))
			StartCoroutine(Smashed());
	}

	public virtual IEnumerator Smashed()
	{
		if (ClickToMove.Dashing == true)
		{
			krog.Stunned = true;
			ClickToMove.Dashing = false;
			if (ClickToMove.krogColor == "green")
			{
				audio.PlayOneShot(BreakSound);
				animation.Play("brokethrough");
				yield return new WaitForSeconds(0.2f);
				collider.enabled = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
