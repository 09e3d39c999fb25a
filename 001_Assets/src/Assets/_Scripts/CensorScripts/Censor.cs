/*
 * Runs a flying enemy as a string state machine. In pursue it closes on the player inside its
 * trigger and starts an Attack coroutine when close enough while charges remain; after the last
 * charge it switches to recharge. Attack aims a CensorTarget sphere at the player's position,
 * shows a LineRenderer beam and makes the sphere lethal briefly. Only during recharge, when it
 * sinks toward the player's height, can a dashing player reach it and run Hit, which lowers
 * Health. Update destroys it once Health reaches 0, and the dying flag keeps that and Hit's own
 * death branch from both running.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Censor : MonoBehaviour
{
	public GameObject player;
	public Vector3 targetDir;
	public int DistanceFromPlayer;
	public bool catchUp;
	public int speed;
	public int ceiling = 50;
	public bool following = true;
	public bool departing;
	public bool delayEntry;
	public float delayTime = 4;
	public string state = "pursue";
	public GameObject chargeParticle;
	public GameObject zapSource;
	public LineRenderer lineRenderer;
	public AudioClip cursorAttack;
	public ClickToMove krog;
	public float naturalY;
	public int charges = 3;
	public float chargeTime = 5;
	public float chargeCount;
	public Transform targetZap;
	public GameObject hitFX;
	public float Health = 2;
	public GameObject deathFX;
	public GameObject targetingSphere;
	public CensorTarget targetScript;
	public bool delay;
	public float timer;
	public bool captain;
	public GameObject headArmor;
	public GameObject shoulderArmor1;
	public GameObject shoulderArmor2;
	public GameObject randomMote;
	public bool dying;

	public virtual void Start()
	{
		randomMote = (GameObject)Resources.Load("Motes/Mote", typeof(GameObject));
		if (delay == true)
		{
			state = "recharge";
			StartCoroutine(Recharge());
			// Keeps Update's main branch idle for 7 seconds while the opening Recharge runs.
			timer = Time.time + 7;
		}
		// Integer range, so 1 to 3 charges.
		charges = Random.Range(1, 4);
		targetScript = (CensorTarget)targetingSphere.GetComponent(typeof(CensorTarget));
		naturalY = transform.position.y;
		player = GameObject.FindWithTag("Player");
		// The beam is built at runtime and kept hidden until Attack shows it.
		lineRenderer = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		if (!(captain))
		{
			lineRenderer.SetColors(Color.white, Color.yellow);
			lineRenderer.SetWidth(0.7f, 0.3f);
		}
		if (captain)
		{
			lineRenderer.SetColors(Color.white, Color.blue);
			lineRenderer.SetWidth(0.1f, 0.5f);
		}
		lineRenderer.renderer.enabled = false;
		krog = (ClickToMove)player.GetComponent(typeof(ClickToMove));
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player" && state == "pursue" && !(Health <= 0))
		{
			DistanceFromPlayer = (int)(player.transform.position - transform.position).sqrMagnitude;
			if (state == "pursue")
			{
				// Squares the scaled squared distance: 100 gives 2 * 2 = 4, while anything under
				// 50 truncates to 0, so it stops advancing when close in.
				speed = (int)(DistanceFromPlayer * 0.02f * (DistanceFromPlayer * 0.02f));
				transform.Translate(Vector3.forward * Time.deltaTime * speed);
				if (!(animation.IsPlaying("walk")))
					animation.Play("walk");
			}
			// The charge is spent before the coroutine starts, and the state change keeps this
			// block from running again until Attack returns to pursue.
			if (DistanceFromPlayer < 150 && state == "pursue" && charges > 0)
			{
				charges--;
				print("attacking" + Time.time);
				state = "attacking";
				StartCoroutine(Attack());
			}
			// Both branches lerp toward 5 above the starting height at slightly different rates;
			// at exactly 60 neither runs.
			if (DistanceFromPlayer < 60 && state != "recharge")
			{
				Vector3 position = transform.position;
				position.y = Mathf.Lerp(transform.position.y, naturalY + 5, Time.deltaTime * 5);
				transform.position = position;
			}
			if (DistanceFromPlayer > 60)
			{
				Vector3 position = transform.position;
				position.y = Mathf.Lerp(transform.position.y, naturalY + 5, Time.deltaTime * 6);
				transform.position = position;
			}
		}
	}

	public virtual void Update()
	{
		if (!(Time.time <= timer) && !(Health <= 0))
		{
			if (animation.IsPlaying("walk"))
				LookAtPlayer(7);
			// Recharge ends here when chargeCount passes or when the Recharge coroutine finishes,
			// whichever comes first.
			if (state == "recharge")
			{
				Vector3 position = transform.position;
				position.y = Mathf.Lerp(transform.position.y, player.transform.position.y, Time.deltaTime * 4);
				transform.position = position;
				if (!(animation.IsPlaying("recharge")))
					animation.Play("recharge");
				if (!(Time.time < chargeCount))
					state = "pursue";
				DistanceFromPlayer = (int)(player.transform.position - transform.position).sqrMagnitude;
				// The only path to Hit: a dashing player within squared distance 30 while this
				// enemy recharges.
				if (DistanceFromPlayer < 30 && ClickToMove.Dashing == true)
				{
					state = "hit";
					StartCoroutine(Hit());
				}
			}
			// Also clears lethal if the attack clip stops before Attack clears it itself.
			if (!(animation.IsPlaying("attack")) && targetScript != null)
				targetScript.lethal = false;
			if (lineRenderer.renderer.enabled == true)
			{
				lineRenderer.SetPosition(0, zapSource.transform.position);
				lineRenderer.SetPosition(1, targetingSphere.transform.position);
				lineRenderer.SetWidth(Random.Range(0.1f, 0.5f), Random.Range(0.5f, 2));
			}
		}
		// Covers a final hit that takes Health to 0 or below; it clears the static dash flag and,
		// for captains, drops a mote at the player's height.
		if (!(Health > 0) && !dying)
		{
			dying = true;
			ClickToMove.Dashing = false;
			Instantiate(deathFX, transform.position, transform.rotation);
			if (captain)
				Instantiate(randomMote, new Vector3(transform.position.x, player.transform.position.y + 0.5f, transform.position.z), transform.rotation);
			Destroy(gameObject);
		}
	}

	public virtual IEnumerator Hit()
	{
		Instantiate(hitFX, transform.position, transform.rotation);
		if (!(Health > 1) && !dying)
		{
			dying = true;
			ClickToMove.Dashing = false;
			Instantiate(deathFX, transform.position, transform.rotation);
			if (captain)
				Instantiate(randomMote, new Vector3(transform.position.x, player.transform.position.y + 0.5f, transform.position.z), transform.rotation);
			Destroy(gameObject);
		}
		// Example with krogAttack 1: a captain at Health 4 drops to 3 and loses its shoulder
		// armor, then drops to 2 and loses its head armor; the null checks stop repeat destroys.
		if (!(Health <= 1))
		{
			// beinghit stops both pursuit and recharge handling until the wait below returns to
			// pursue.
			state = "beinghit";
			Health -= krog.krogAttack;
			if (captain)
			{
				if (Health == 3 && shoulderArmor1 != null)
				{
					Destroy(shoulderArmor1);
					Destroy(shoulderArmor2);
				}
				if (Health == 2 && headArmor != null)
					Destroy(headArmor);
			}
			animation.Play("hit");
			yield return new WaitForSeconds(Random.Range(1f, 2f));
			state = "pursue";
		}
	}

	public virtual IEnumerator Attack()
	{
		LookAtPlayer(1);
		// The sphere stays where the player was when the attack began, so moving away during the
		// wind-up avoids the beam.
		targetingSphere.transform.position = player.transform.position;
		state = "attacking";
		GameObject chargeFX = (GameObject)Instantiate(chargeParticle, new Vector3(0f, 0f, 0f), Quaternion.Euler(0f, 0f, 0f));
		chargeFX.transform.parent = zapSource.transform;
		chargeFX.transform.localPosition = new Vector3(0f, 0f, 0f);
		animation.Play("attack");
		yield return new WaitForSeconds(Random.Range(0.2f, 0.5f));
		lineRenderer.renderer.enabled = true;
		audio.PlayOneShot(cursorAttack);
		// Lethal for 0.3 seconds; CensorTarget also clears it after one hit.
		targetScript.lethal = true;
		lineRenderer.SetPosition(0, zapSource.transform.position);
		lineRenderer.SetPosition(1, targetingSphere.transform.position);
		lineRenderer.SetWidth(Random.Range(0.1f, 0.5f), Random.Range(0.5f, 2));
		yield return new WaitForSeconds(0.3f);
		lineRenderer.renderer.enabled = false;
		targetScript.lethal = false;
		yield return new WaitForSeconds(Random.Range(0.4f, 1));
		Destroy(chargeFX);
		// Only the last charge starts a recharge, with chargeCount set chargeTime seconds ahead.
		if (charges == 0)
		{
			chargeCount = chargeTime + Time.time;
			state = "recharge";
			StartCoroutine(Recharge());
		}
		else
		{
			state = "pursue";
		}
	}

	public virtual void LookAtPlayer(int amt)
	{
		targetDir = player.transform.position + new Vector3(0f, amt, 0f) - transform.position;
		transform.rotation = Quaternion.LookRotation(targetDir);
		Quaternion rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
	}

	public virtual IEnumerator Recharge()
	{
		animation.Play("recharge");
		// Integer range, so the wait is 4 to 6 seconds, and charges refill to 2 or 3.
		yield return new WaitForSeconds(Random.Range(4, 7));
		charges = Random.Range(2, 4);
		state = "pursue";
	}

	public void Main()
	{
	}
}
