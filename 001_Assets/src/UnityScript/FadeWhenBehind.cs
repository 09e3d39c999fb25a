/*
 * Makes an object translucent while the player is inside its trigger: OnTriggerEnter and
 * OnTriggerExit flip isSolid, and Update eases the material alpha toward 1 or toward 0.6 by ten
 * times deltaTime per frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class FadeWhenBehind : MonoBehaviour
{
	public bool isSolid;
	public FadeWhenBehind()
	{
		isSolid = true;
	}

	public virtual void Start()
	{
		print(gameObject.name);
	}

	public virtual void Update()
	{
		if (isSolid == true)
		{
			if (!(renderer.material.color.a >= 0.95f))
			{
				float alpha = Mathf.Lerp(renderer.material.color.a, 1, Time.deltaTime * 10);
				Color color = renderer.material.color;
				color.a = alpha;
				renderer.material.color = color;
			}
			// Lerp only closes part of the gap each frame, so past 0.95 alpha is set to exactly 1;
			// below 0.65 it is likewise set to 0.6.
			if (!(renderer.material.color.a <= 0.95f))
			{
				Color color = renderer.material.color;
				color.a = 1;
				renderer.material.color = color;
			}
		}
		if (!isSolid)
		{
			if (!(renderer.material.color.a <= 0.65f))
			{
				float alpha = Mathf.Lerp(renderer.material.color.a, 0.6f, Time.deltaTime * 10);
				Color color = renderer.material.color;
				color.a = alpha;
				renderer.material.color = color;
			}
			if (!(renderer.material.color.a >= 0.65f))
			{
				Color color = renderer.material.color;
				color.a = 0.6f;
				renderer.material.color = color;
			}
		}
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "Player")
		{
			isSolid = false;
		}
	}

	public virtual void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.tag == "Player")
		{
			isSolid = true;
		}
	}

	public virtual void Main()
	{
	}
}
