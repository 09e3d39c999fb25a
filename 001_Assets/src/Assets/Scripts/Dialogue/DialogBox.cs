/*
 * Keeps the dialog backdrop sized to the screen, shows it only while the shared DialogWindow text
 * holds a line, and lets a tap or click hurry the conversation run by the parent DialogFeeder.
 * Start can read the parent feeder because the feeder makes each spawned box its child right after
 * creating it.
 */
using UnityEngine;

[System.Serializable]
public class DialogBox : MonoBehaviour
{
	public bool isActive;
	public bool iamVisible;
	public int yTarget;
	public bool moveDirection;
	public bool isBusy;
	public GUIText textWindow;
	public DialogFeeder dialogFeeder;
	private Touch currentTouch;
	public DialogBox()
	{
	}

	public virtual void Start()
	{
		AlignDialogBox();
		dialogFeeder = (DialogFeeder)transform.parent.GetComponent(typeof(DialogFeeder));
	}

	public virtual void AlignDialogBox()
	{
		textWindow = GameObject.Find("DialogWindow").guiText;
		yTarget = Screen.height / 5;
		// Rect is a value type, so each field is changed on a copy and then written back. On an
		// 800×600 screen this gives x -400, width 800, y 100 and height 300.
		Rect inset = guiTexture.pixelInset;
		inset.x = Screen.width / 2 * -1;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.width = Screen.width;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = Screen.height / 6;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height = Screen.height * 0.5f;
		guiTexture.pixelInset = inset;
		Vector2 offset = textWindow.pixelOffset;
		// 600 / 2.5 puts the text at 240 pixels. Update compares against this same expression, so
		// a change in screen height runs the alignment again.
		offset.y = Screen.height / 2.5f;
		textWindow.pixelOffset = offset;
	}

	public virtual void Update()
	{
		if (textWindow.text == string.Empty || textWindow.text == "null")
			guiTexture.enabled = false;
		if (textWindow.text != string.Empty && textWindow.text != "null")
			guiTexture.enabled = true;
		if (textWindow.pixelOffset.y != Screen.height / 2.5f)
			AlignDialogBox();
		int i;
		for (i = 0; i < Input.touchCount; i++)
		{
			currentTouch = Input.touches[i];
			if (currentTouch.phase == TouchPhase.Began && guiTexture.HitTest(currentTouch.position))
				AdvanceText();
		}
	}

	public virtual void OnMouseDown()
	{
		AdvanceText();
	}

	public virtual void AdvanceText()
	{
		// Setting the timer to talkTime turns the feeder's check into Time.time > 2 × talkTime.
		// With talkTime 2 that passes after four seconds of play, so the next line shows on the
		// feeder's next Update.
		dialogFeeder.timeTracker = dialogFeeder.talkTime;
	}
	public virtual void Main()
	{
	}
}
