/*
 * Kills the player on contact: the first collision frame with the Player disables this collider,
 * sets Krog's Health to 0 and sends Die to the player object.
 */
using System;
using UnityEngine;
[Serializable]
public class Falltoyourdeath : MonoBehaviour
{
	public GameObject target;
	public ClickToMove krog;
	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player");
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
	}

	public virtual void OnCollisionStay(Collision WhoHitMe)
	{
		if (WhoHitMe.gameObject.tag == "Player")
		{
			collider.enabled = false;
			krog.Health = 0;
			WhoHitMe.gameObject.SendMessage("Die");
		}
	}

	public virtual void Main()
	{
	}
}
