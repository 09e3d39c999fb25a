/*
 * Damage zone moved and armed by Censor: while lethal is set, a player touching it starts
 * ClickToMove.GettingHit, loses one health and spawns a hit effect. Clearing lethal right after
 * limits each zap to one hit. Handling both enter and stay catches a player who is already inside
 * when the zone turns lethal.
 */
using UnityEngine;

[System.Serializable]
public class CensorTarget : MonoBehaviour
{
	public bool lethal;
	public ClickToMove krog;
	public GameObject hitFX;
	public GameObject player;

	public virtual void Start()
	{
		player = GameObject.FindWithTag("Player");
		krog = (ClickToMove)player.GetComponent(typeof(ClickToMove));
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player" && lethal == true)
		{
			krog.StartCoroutine(krog.GettingHit());
			krog.Health -= 1;
			Instantiate(hitFX, transform.position, transform.rotation);
			lethal = false;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player" && lethal == true)
		{
			krog.StartCoroutine(krog.GettingHit());
			krog.Health -= 1;
			Instantiate(hitFX, transform.position, transform.rotation);
			lethal = false;
		}
	}

	public void Main()
	{
	}
}
