/*
 * Empty component that has only a no-op Main.
 */
using System;
using UnityEngine;

[Serializable]
public class Healthbar : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
