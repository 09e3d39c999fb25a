/*
 * Keeps its object active for at least one second after Start. After that, it deactivates the
 * object once shouldHide is set and state is 0, and ShowLoad turns it back on.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingScreen : MonoBehaviour
{
	public int state;

	public float counter;

	public bool shouldHide;

	public virtual void Start()
	{
		counter = Time.time;
	}

	public virtual void Update()
	{
		if (state == 0 && shouldHide && !(Time.time - 1 < counter))
		gameObject.active = false;
	}

	public virtual void ShowLoad()
	{
		gameObject.active = true;
	}

	public virtual void Main()
	{
	}
}
