/*
 * On-screen pool-drinking button drawn as a GUITexture sized from the screen width. A mouse press
 * or stationary touch runs KrogAction, which plays idle, sets Krog.dontMove and, when inPool is
 * set, stamps timeTracker and sets mouseIsDown. After the press is held over 0.8 seconds while
 * inPool and Krog is not busy, Update calls Krog.DrinkPool; releasing or leaving the button goes
 * through StopDrink or FailToDrink, which clear the press and return Krog to idle and not busy.
 */
using System;
using UnityEngine;
[Serializable]
public class Mario_4_Controller : MonoBehaviour
{
	public bool inPool;
	public Touch currentTouch;
	public GameObject target;
	public ClickToMove Krog;
	public float timeTracker;
	public bool mouseIsDown;
	public virtual void Start()
	{
		inPool = false;
		SetSize();
		target = GameObject.FindWithTag("Player");
		Krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
	}

	public virtual void SetSize()
	{
		// The button is a square a quarter of the screen width per side, centred horizontally and
		// lowered by a fifth of its height: on an 800-pixel-wide screen it is 200 by 200 with
		// inset x -100 and y -40.
		float width = Screen.width * 0.25f;
		Rect inset = guiTexture.pixelInset;
		inset.width = width;
		guiTexture.pixelInset = inset;
		float height = Screen.width * 0.25f;
		inset = guiTexture.pixelInset;
		inset.height = height;
		guiTexture.pixelInset = inset;
		float x = guiTexture.pixelInset.width / -2;
		inset = guiTexture.pixelInset;
		inset.x = x;
		guiTexture.pixelInset = inset;
		float y = guiTexture.pixelInset.height * -0.2f;
		inset = guiTexture.pixelInset;
		inset.y = y;
		guiTexture.pixelInset = inset;
	}

	public virtual void Update()
	{
		if (guiTexture.pixelInset.width != Screen.width * 0.3f)
		{
			SetSize();
		}
		if (inPool == true)
		{
			// Held-press check: with a press stamped at time 10.0, DrinkPool can start only after
			// 10.8.
			if (!(Time.time <= timeTracker + 0.8f))
			{
				if (mouseIsDown == true)
				{
					if (!Krog.krogBusy)
					{
						if (!target.animation.IsPlaying("drinkpool"))
						{
							Krog.DrinkPool();
						}
					}
				}
			}
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			currentTouch = Input.touches[i];
			if (currentTouch.phase == TouchPhase.Stationary)
			{
				if (guiTexture.HitTest((Vector3)currentTouch.position))
				{
					KrogAction();
				}
			}
			if (currentTouch.phase == TouchPhase.Ended)
			{
				if (target.animation.IsPlaying("drinkpool"))
				{
					if (inPool == true)
					{
						if (mouseIsDown == true)
						{
							StopDrink();
						}
					}
					Krog.dontMove = false;
				}
			}
		}
	}

	public virtual void OnMouseDown()
	{
		if (inPool == true)
		{
			KrogAction();
		}
	}

	public virtual void FailToDrink()
	{
		target.audio.Stop();
		Krog.krogBusy = false;
		target.animation.Play("idle");
	}

	public virtual void OnMouseUp()
	{
		if (inPool == true)
		{
			StopDrink();
		}
		Krog.dontMove = false;
	}

	public virtual void StopDrink()
	{
		if (mouseIsDown == true)
		{
			timeTracker = 0;
			mouseIsDown = false;
		}
		if (inPool == true)
		{
			if (target.animation.IsPlaying("drinkpool"))
			{
				Krog.krogBusy = false;
			}
		}
		if (target.animation.IsPlaying("drinkpool"))
		{
			FailToDrink();
		}
	}

	public virtual void OnMouseExit()
	{
		if (target.animation.IsPlaying("drinkpool"))
		{
			if (inPool == true)
			{
				FailToDrink();
			}
		}
	}

	public virtual void KrogAction()
	{
		target.animation.Play("idle");
		Krog.dontMove = true;
		if (mouseIsDown != true)
		{
			if (inPool == true)
			{
				timeTracker = Time.time;
				mouseIsDown = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
