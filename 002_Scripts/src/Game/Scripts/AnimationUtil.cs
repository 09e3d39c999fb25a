/*
 * Coroutine helpers that poll each frame until a named clip reaches a given point or the Animation
 * stops playing; AnimationOptions pairs a clip name with a time.
 */
using UnityEngine;
using System.Collections;

public class AnimationOptions{
	public float time;
	public string clipName=string.Empty;
	public AnimationOptions(string clipName, float time){
		this.clipName=clipName;
		this.time=time;
	}
}

public static class AnimationUtil {
	/// <summary>
	/// Here time is a normalized ratio, where 1.0 is one full play of the clip.
	/// </summary>
	public static IEnumerator WaitForAnimationRatio(Animation animation, string clipName, float time)
	{
		while(animation.isPlaying && animation[clipName].normalizedTime+float.Epsilon+Time.deltaTime<time){
			yield return new WaitForEndOfFrame();
		}
	}
	public static IEnumerator WaitForAnimationTime(Animation animation, string clipName, float time)
	{
		while(animation.isPlaying && animation[clipName].time<time){
			yield return new WaitForEndOfFrame();
		}
	}
}
