/*
 * Drives a boss with a per-frame string state machine keyed to its distance from the player. Far
 * away it runs in, at mid range it leaps at where the player stood, and up close it winds up a
 * two-second melee. Each state that starts an action sets its timer or target and hands off to an
 * ongoing state (attacking, jumping), which returns to idle when finished.
 */
using UnityEngine;

[System.Serializable]
public class DKrog : MonoBehaviour
{
	public GameObject player;
	public ClickToMove krog;
	public string state;
	public float distPlayer;
	public bool engaged;
	public bool busy;
	public float resetTime;
	public Vector3 jumpTarget;
	public float distJump;
	public DKrog()
	{
		state = "idle";
		engaged = true;
	}

	public virtual void Start()
	{
		player = GameObject.FindWithTag("Player");
		krog = (ClickToMove)player.GetComponent(typeof(ClickToMove));
	}

	public virtual void Update()
	{
		distPlayer = Vector3.Distance(transform.position, player.transform.position);
		print(distPlayer + " " + state);
		if (engaged)
		{
			if (state == "idle")
			{
				// The bands are open, so at exactly 6, 12 or 17 units no state is chosen and the
				// boss waits a frame. Run moves 7 units per second. Inside 17 units it drops back
				// to idle in the same frame, so between 6 and 12 it takes one step per frame.
				if (distPlayer > 17)
				{
					state = "run";
				}
				if (distPlayer > 12 && distPlayer < 17)
				{
					state = "jumpAttack";
				}
				if (distPlayer > 6 && distPlayer < 12)
				{
					state = "run";
				}
				if (distPlayer > 0 && distPlayer < 6)
				{
					state = "meleeAttack";
				}
			}
			if (state == "meleeAttack")
			{
				resetTime = Time.time + 2;
				state = "attacking";
			}
			if (state == "attacking")
			{
				if (Time.time >= resetTime)
				{
					rigidbody.AddForce(Vector3.up);
					state = "idle";
				}
			}
			if (state == "run")
			{
				transform.LookAt(player.transform.position);
				transform.Translate(Vector3.forward * Time.deltaTime * 7);
				if (distPlayer < 17)
				{
					state = "idle";
				}
			}
			if (state == "jumpAttack")
			{
				jumpTarget = player.transform.position;
				distJump = distPlayer;
				state = "jumping";
			}
			if (state == "jumping")
			{
				// Upward velocity is applied again while the player is more than half the starting
				// distance away. This uses the player's live position, not the locked target.
				if (distPlayer > distJump / 2)
					rigidbody.velocity = new Vector3(0, 50, 0);
				
				transform.LookAt(jumpTarget);
				transform.Translate(Vector3.forward * Time.deltaTime * 50);
				// Landing is judged on the horizontal gap only. The jump ends once it is within
				// one frame's travel, for example 1 unit at 0.02 s per frame.
				if (new Vector3(jumpTarget.x - transform.position.x, 0, jumpTarget.z - transform.position.z).magnitude <= Time.deltaTime * 50)
					state = "idle";
			}
		}
	}

	public virtual void Main()
	{
	}
}
