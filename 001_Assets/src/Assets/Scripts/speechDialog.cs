/*
 * Shows speechText one line at a time in a bubble with a portrait, advancing on click or on a
 * timer. It freezes whichever player controller it finds, and in click mode it hands control to
 * the camera. When the last line ends, and destroyWhenDone is set, it unfreezes, resets the UI
 * offset and destroys itself, optionally spawning a follow-up dialog.
 */
using UnityEngine;

public class speechDialog : MonoBehaviour {
	private float bubbleYpos;
	private float bubbleXpos;
	private float bubbleWidth;
	private float bubbleHeight;
	private GameObject target;
	private ClickToMove krog;
	private CursorController cursor;
	public Texture2D speechBubble;
	public Texture2D portrait;
	public GUIStyle thisGUI;
	public float delay = 1;
	public string[] speechText;
	public bool freezePlayer;
	public int count = 0;
	public GameObject theCamera;
	public float canAdvance;
	public bool destroyWhenDone = true;
	public GameObject additionalSpeech;
	public GameObject cleanThis;
	public bool canFastForward = true;
	public bool advance = true;
	public string mode = "click";
	public InGameGUI krogUI;

    public virtual void Start()
	{
		theCamera = GameObject.Find ("Camera");
		PlayerFreeze (freezePlayer);
		canAdvance = (Time.time + delay);
		// Only one activeDialog-tagged object is found; if it is another dialog, it is destroyed
		// so that only this one shows.
		cleanThis = GameObject.FindGameObjectWithTag("activeDialog");
		if (cleanThis != gameObject) Destroy (cleanThis);
		
		if (GameObject.Find("whaledog"))
		{
		target = GameObject.FindGameObjectWithTag("Player");
		krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
		krogUI = (InGameGUI)target.GetComponent(typeof(InGameGUI));
		// Shifts the player UI by 20% of screen width while the bubble is up; it is reset to 0 on
		// finish.
		krogUI.UIOffset = Screen.width * 0.2f;
		}
		
		if (GameObject.Find("CursorPlayer"))
		{
		target = GameObject.FindGameObjectWithTag("Player");
		cursor = (CursorController)target.GetComponent(typeof(CursorController));
		}
		
		// On a 1280x720 screen this gives x 64 (integer division), y 480, width 1152 and height
		// 198.
		bubbleXpos = Screen.width / 20;
		bubbleYpos = Screen.height / 1.5f;
		bubbleWidth = Screen.width * 0.9f;
		bubbleHeight = Screen.height * 0.275f;
		count = 0;
	}

    public virtual void Update()
	{
		// Modes other than "click" and "timer" do nothing.
		if (mode == "click")
		{
		PlayerFreeze (true);
		if (theCamera.GetComponent("LookAheadCamera")) theCamera.SendMessage("Control", true);
		if (Input.GetMouseButtonDown(0))
		{
		ClickAdvanceText();
		}
		}
		
		if (mode == "timer")
		{
		PlayerFreeze (false);
		TimeAdvanceText ();
		}
	}

    public virtual void ClickAdvanceText()
	{
		// With destroyWhenDone false, the dialog stays on its last line.
		if (count == speechText.Length - 1 && destroyWhenDone == true)
		{
			if (krogUI) krogUI.UIOffset = 0;
			if (additionalSpeech != null) Instantiate(additionalSpeech, transform.position, transform.rotation);
			PlayerFreeze (false);
			if (theCamera.GetComponent("LookAheadCamera")) theCamera.SendMessage("Control", false);
			Destroy(gameObject);
		}
		// The increment stops at the last index, so OnGUI never reads past the array.
		if (count < speechText.Length - 1) count++;
	}

    public virtual void TimeAdvanceText()
	{
		// Advances only once delay seconds have passed since the last advance; Start sets the
		// first deadline.
		if (!(Time.time <= canAdvance))
		{
			canAdvance = (Time.time + delay);
			if (count == speechText.Length - 1 && destroyWhenDone == true)
			{
				if (krogUI) krogUI.UIOffset = 0;
				PlayerFreeze (false);
				Destroy(gameObject);
			}
			if (count < speechText.Length - 1) count++;
		}
	}

    public virtual void PlayerFreeze(bool state)
	{
		// If neither controller was found, this does nothing.
		if (krog != null) krog.krogBusy = state;
		if (cursor != null) cursor.SendMessage("Freeze", state);
	}


    public virtual void OnGUI()
	{
		// "blankWindow" or empty entries draw nothing, acting as silent lines.
		if (speechText[count] != "blankWindow" && speechText[count] != string.Empty)
		{
		GUI.DrawTexture(new Rect(bubbleXpos,bubbleYpos,bubbleWidth,bubbleHeight), speechBubble);
		GUI.DrawTexture(new Rect(bubbleXpos,bubbleYpos,bubbleHeight,bubbleHeight), portrait);
		// The text starts 20 px right of the square portrait and leaves a 20 px margin on the
		// right.
		GUI.Label(new Rect(bubbleXpos + bubbleHeight + 20,bubbleYpos+20,bubbleWidth - (bubbleHeight + 40),bubbleHeight), speechText[count], thisGUI);
		}
	}
}
