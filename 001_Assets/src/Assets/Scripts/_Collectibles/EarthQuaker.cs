/*
 * Shakes the camera once when the player bumps into this object. The collider is turned off so the
 * hit counts only once, an effect spawns 50 units above the player, and a rumble plays. The
 * coroutine then jitters the follow camera's distance for 50 steps, restores it, and destroys this
 * object.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class EarthQuaker : MonoBehaviour
{
	public GameObject theCamera;
	public SmoothFollowWhaleDog smoothFollow;
	public AudioClip rumble;
	public GameObject target;
	public ClickToMove krog;
	public GameObject quakeFX;
	public EarthQuaker()
	{
	}

	public virtual void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player");
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
		theCamera = GameObject.FindGameObjectWithTag("MainCamera");
		smoothFollow = (SmoothFollowWhaleDog)theCamera.GetComponent(typeof(SmoothFollowWhaleDog));
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Player")
		{
			collider.enabled = false;
			StartCoroutine(shakeCam());
		}
	}

	public virtual IEnumerator shakeCam()
	{
		float shakeAmount;
		Instantiate(quakeFX, new Vector3(target.transform.position.x, target.transform.position.y + 50, target.transform.position.z), Quaternion.Euler(0, 0, 0));
		audio.PlayOneShot(rumble);
		float startDistance = smoothFollow.distance;
		int i = 0;
		while (i < 50)
		{
			// The int overload returns 19 or 20. Each 0.01 s wait resumes no sooner than the next
			// frame, so the shake lasts at least 50 frames.
			shakeAmount = UnityEngine.Random.Range(19, 21);
			smoothFollow.distance = shakeAmount;
			yield return new WaitForSeconds(0.01f);
			i += 1;
		}
		// The distance is restored from the value saved before the loop, so any distance set
		// elsewhere during the shake is overwritten.
		smoothFollow.distance = startDistance;
		Destroy(gameObject);
	}
	public virtual void Main()
	{
	}
}
