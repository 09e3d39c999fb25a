/*
 * Empty component that has only a no-op Main.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseButton : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
