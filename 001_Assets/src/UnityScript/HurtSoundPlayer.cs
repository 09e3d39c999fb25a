/*
 * Destroys its own object one second after Start, giving each instance about a one-second
 * lifetime.
 */
using System;
using UnityEngine;
[Serializable]
public class HurtSoundPlayer : MonoBehaviour
{
	public virtual void Start()
	{
		Destroy(gameObject, 1);
	}

	public virtual void Main()
	{
	}
}
