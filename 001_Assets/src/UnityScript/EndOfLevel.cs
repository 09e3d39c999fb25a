/*
 * Ends a level when the player touches this object while Krog is not listening: it removes the
 * health bar and any activeDialog object, disables its own collider, silences the camera music,
 * plays victoryClip and spawns loadScreen. Start caches the camera, its AudioSource and the
 * player's ClickToMove, so a MainCamera and a Player must exist. LoadIt loads levelToLoad, except
 * from Random1 or Random2, where it picks one of those two.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using Random = UnityEngine.Random;
[Serializable]
public class EndOfLevel : MonoBehaviour
{
	public string levelToLoad;
	public GameObject levGen;
	public RandomLevelGenerator01 levGenScript;
	public GameObject loadScreen;
	public ClickToMove krog;
	public bool fadingAudio;
	public GameObject theCamera;
	public AudioSource cameraAudio;
	public float fadeTime;
	public AudioClip victoryClip;
	public GameObject playerTarget;
	public GameObject healthBar;
	public virtual void Start()
	{
		healthBar = GameObject.Find("Healthbar");
		collider.enabled = true;
		fadeTime = 999999999;
		theCamera = GameObject.FindGameObjectWithTag("MainCamera");
		cameraAudio = (AudioSource)theCamera.GetComponent(typeof(AudioSource));
		playerTarget = GameObject.FindGameObjectWithTag("Player");
		krog = (ClickToMove)playerTarget.GetComponent(typeof(ClickToMove));
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Player" && !krog.listening)
		{
			Destroy(healthBar);
			GameObject currentActiveDialog = GameObject.FindGameObjectWithTag("activeDialog");
			if (currentActiveDialog != null)
			{
				Destroy(currentActiveDialog);
			}
			collider.enabled = false;
			theCamera.audio.Stop();
			cameraAudio.volume = 0;
			audio.PlayOneShot(victoryClip);
			Instantiate(loadScreen, new Vector3(0, 0, 0), Quaternion.identity);
		}
	}

	public virtual void Update()
	{
		// The disabled collider serves as an ended flag: from then on Krog is held busy every
		// frame.
		if (!collider.enabled)
		{
			krog.krogBusy = true;
		}
	}

	public virtual void LoadIt()
	{
		if (Application.loadedLevelName == "Random1" || Application.loadedLevelName == "Random2")
		{
			string[] randomLevels = new string[2];
			randomLevels[0] = "Random1";
			randomLevels[1] = "Random2";
			// The int Range excludes its upper bound, so the index is 0 or 1.
			levelToLoad = randomLevels[Random.Range(0, 2)];
		}
		Application.LoadLevel(levelToLoad);
	}

	public virtual void Main()
	{
	}
}
