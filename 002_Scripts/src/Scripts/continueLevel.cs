/*
 * Plays a timed cutscene: four sounds fire at set seconds into the object's default clip, then a
 * fade-out prefab spawns and the next scene loads one second later.
 */
using UnityEngine;
using System.Collections;

public class continueLevel : MonoBehaviour {
	public GameObject fadeOut;
	float timeSinceStart=0;
	public AudioClip[] sounds;

	// Use this for initialization
	void Start () {
		fadeOut = Resources.Load ("fadeOut") as GameObject;
		StartCoroutine(Sequencer());
	}

	IEnumerator Sequencer()
	{
		// Each wait ends at once if the Animation stops playing, so the default clip must be
		// running for the timings to hold.
		string clipName = animation.clip.name;
		yield return StartCoroutine(AnimationUtil.WaitForAnimationTime(animation, clipName, 1.30f));
		audio.PlayOneShot(sounds[0]);
		yield return StartCoroutine(AnimationUtil.WaitForAnimationTime(animation, clipName, 1.60f));
		audio.PlayOneShot(sounds[1]);
		yield return StartCoroutine(AnimationUtil.WaitForAnimationTime(animation, clipName, 4.00f));
		audio.PlayOneShot(sounds[2]);
		yield return StartCoroutine(AnimationUtil.WaitForAnimationTime(animation, clipName, 5.50f));
		audio.PlayOneShot(sounds[3]);
		yield return StartCoroutine(AnimationUtil.WaitForAnimationTime(animation, clipName, 6f));
		Instantiate(fadeOut, this.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(1f);
		// Sets time back to normal speed before the next scene loads.
		Time.timeScale =1;
		Application.LoadLevel("Act2_confrontdarkkrog2");

	}

}
