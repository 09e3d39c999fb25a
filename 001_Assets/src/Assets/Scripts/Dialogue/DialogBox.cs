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
		int x = Screen.width / 2 * -1;
		Rect y = guiTexture.pixelInset;
		y.x = x;
		guiTexture.pixelInset = y;
		x = Screen.width;
		y = guiTexture.pixelInset;
		y.width = x;
		guiTexture.pixelInset = y;
		x = Screen.height / 6;
		y = guiTexture.pixelInset;
		y.y = x;
		guiTexture.pixelInset = y;
		float f = Screen.height * 0.5f;
		y = guiTexture.pixelInset;
		y.height = f;
		guiTexture.pixelInset = y;
		float t = Screen.height / 2.5f;
		Vector2 v = textWindow.pixelOffset;
		v.y = t;
		textWindow.pixelOffset = v;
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
		dialogFeeder.timeTracker = dialogFeeder.talkTime;
	}
	public virtual void Main()
	{
	}
}
