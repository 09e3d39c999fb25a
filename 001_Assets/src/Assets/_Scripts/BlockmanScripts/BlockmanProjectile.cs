/*
 * Enemy projectile. Start gives it a random mass scaled by its size, and any collision spawns a
 * hit effect and removes it. Hitting the player costs one health, or two when its x scale is above
 * 2.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class BlockmanProjectile : MonoBehaviour
{
	public GameObject HitParticle;
	public float lowNum;
	public float hiNum;

	public virtual void Start()
	{
		lowNum = transform.localScale.x * 2;
		hiNum = transform.localScale.x * 4;
		// An x scale of 1 gives a mass between 4 and 8.
		rigidbody.mass = Random.Range(lowNum, hiNum) * 2;
		rigidbody.AddForce(Vector3.up);
	}

	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player")
		{
			ClickToMove Krog = (ClickToMove)collision.gameObject.GetComponent(typeof(ClickToMove));
			Krog.StartCoroutine(Krog.GettingHit());
			Krog.Health -= 1;
			if (!(transform.localScale.x <= 2))
				Krog.Health -= 1;
			// Destroy is deferred to the end of the frame, so the hit effect below still spawns
			// for player hits.
			Destroy(gameObject);
		}
		GameObject HitEffect = (GameObject)Instantiate(HitParticle, transform.position, transform.rotation);
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}

	public void Main()
	{
	}
}
