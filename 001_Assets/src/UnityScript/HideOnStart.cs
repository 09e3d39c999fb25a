/*
 * Hides this object's renderer on Start while the object itself stays active.
 */
using System;
using UnityEngine;
[Serializable]
public class HideOnStart : MonoBehaviour
{
	public virtual void Start()
	{
		renderer.enabled = false;
	}

	public virtual void Main()
	{
	}
}
