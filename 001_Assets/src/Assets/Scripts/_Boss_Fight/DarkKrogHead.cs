/*
 * Moves a boss head in fixed steps. Whenever the player is 10 to 14 units away it starts a lunge,
 * locking onto the player's position when the attack1 animation starts. After 0.2 s of that
 * animation it closes on the target at 20 units per second. Within 7 units it switches to attack2
 * if the player is near, or to attack3, a short backward slide, if not. Each step also flattens
 * its rotation and pins its height at 22.
 */
using System;
using UnityEngine;

[System.Serializable]
public class DarkKrogHead : MonoBehaviour
{
	public GameObject player;
	public ClickToMove krog;
	public string state;
	public float distPlayer;
	public Vector3 jumpTarget;
	public float distJump;
	public DarkKrogHead()
	{
	}

	public virtual void Start()
	{
		player = GameObject.FindWithTag("Player");
		krog = (ClickToMove)player.GetComponent(typeof(ClickToMove));
	}

	public virtual void FixedUpdate()
	{
		distPlayer = Vector3.Distance(transform.position, player.transform.position);
		// This check runs before the states, so while the player is in the band any state,
		// including attack2 and attack3, is overridden to lunge.
		if (distPlayer > 10 && distPlayer < 14)
		{
			state = "lunge";
		}
		if (state == "attack3")
		{
			if (!animation.IsPlaying("attack3"))
				animation.Play("attack3");
			if (animation["attack3"].time < animation["attack3"].length)
				transform.Translate(Vector3.back * Time.deltaTime * 3);
			// attack3 ends after 0.3 s of animation time, having backed off about 0.9 units at 3
			// units per second.
			if (animation["attack3"].time >= 0.3f)
				state = "idle";
		}
		if (state == "attack2")
		{
			if (distPlayer < 5 && !animation.IsPlaying("attack2"))
				animation.Play("attack2");
		}
		if (state == "lunge")
		{
			if (!animation.IsPlaying("attack1"))
			{
				animation.Play("attack1");
				jumpTarget = player.transform.position;
			}
			distJump = Vector3.Distance(transform.position, jumpTarget);
			transform.LookAt(jumpTarget);
			if (animation["attack1"].time > 0.2f)
			{
				if (distJump > 7)
				{
					transform.LookAt(jumpTarget);
					transform.Translate(Vector3.forward * Time.deltaTime * 20);
				}
				if (distJump < 7)
				{
					// At exactly 7 units for either distance no switch happens, and the lunge
					// carries on next step.
					if (distPlayer < 7)
						state = "attack2";
					if (distPlayer > 7)
						state = "attack3";
				}
			}
		}
		//zero x and z rotation so we don't roll
		Quaternion rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		Vector3 temp = transform.position;
		temp.y = 22;
		transform.position = temp;
	}

	public virtual void BackOff()
	{
	}

	public virtual void Main()
	{
	}
}
