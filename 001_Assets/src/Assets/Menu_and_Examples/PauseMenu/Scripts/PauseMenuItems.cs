/*
 * Acts as one item of a pause menu whose parent holds all the items. Start nearly stops time and
 * locks the player. A touch or a mouse release then runs the action picked by this object's name.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenuItems : MonoBehaviour
{
	public GameObject myParent;

	public Touch currentTouch;

	public GameObject target;

	public ClickToMove krog;

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player");
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
		myParent = transform.parent.gameObject;
		krog.krogBusy = true;
		krog.dontMove = true;
		// Time is nearly, not fully, stopped. Every action below sets it back to 1.
		Time.timeScale = 0.0000001f;
	}

	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			currentTouch = Input.touches[i];
			// Only touches that begin this frame inside the texture count, so a held finger does
			// not repeat the action.
			if (currentTouch.phase == TouchPhase.Began && guiTexture.HitTest(currentTouch.position))
			PauseMenuClick();
		}
	}

	public virtual void OnMouseUp()
	{
		PauseMenuClick();
	}

	public virtual void PauseMenuClick()
	{
		if (gameObject.name == "exit")
		{
			print("exit");
			krog.krogBusy = false;
			krog.dontMove = false;
			Time.timeScale = 1;
			Application.LoadLevel(0);
		}
		if (gameObject.name == "restart")
		{
			print("restart");
			krog.krogBusy = false;
			krog.dontMove = false;
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
		}
		if (gameObject.name == "resume")
		{
			print("resume");
			krog.krogBusy = false;
			krog.dontMove = false;
			Time.timeScale = 1;
			// Destroying the parent removes the whole menu, including this item.
			UnityEngine.Object.Destroy(myParent);
		}
	}

	public virtual void Main()
	{
	}
}
