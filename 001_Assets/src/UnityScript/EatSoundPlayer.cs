/*
 * Destroys its own object one second after Start, so each spawned instance lasts about one second.
 */
using System;
using UnityEngine;
[Serializable]
public class EatSoundPlayer : MonoBehaviour
{
	public virtual void Start()
	{
		Destroy(gameObject, 1);
	}

	public virtual void Main()
	{
	}
}
