/*
 * Plays a timed conversation when the player stands in this trigger, over a spawned DialogBox
 * child. The first line shows at once, and each later line replaces it after talkTime seconds. The
 * player's listening flag stays set while it runs, which also keeps any other feeder from
 * starting. After the last line times out, the text is cleared and the box and this component are
 * destroyed.
 */
using UnityEngine;

[System.Serializable]
public class DialogFeeder : MonoBehaviour
{
	public string[] dialogText;
	public float timeTracker;
	public int dialogCount;
	public bool activated;
	private GUIText dialogWindow;
	public float talkTime;
	private bool spent;
	private ClickToMove krog;
	public GameObject dialogBox;
	private GameObject textBox;
	public DialogFeeder()
	{
		talkTime = 2;
	}

	public virtual void Start()
	{
		GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
		krog = (ClickToMove)playerObj.GetComponent(typeof(ClickToMove));
		timeTracker = Time.time;
		dialogWindow = GameObject.Find("DialogWindow").guiText;
	}

	public virtual void OnTriggerStay(Collider who)
	{
		// spent and activated keep this feeder from starting twice.
		if (!spent && !krog.listening && !activated && who.gameObject.tag == "Player")
		{
			textBox = (GameObject)Instantiate(dialogBox, new Vector3(0.5f, 0.5f, -1), transform.rotation);
			textBox.transform.parent = transform;
			krog.listening = true;
			timeTracker = Time.time;
			dialogWindow.text = dialogText[0];
			dialogCount++;
			activated = true;
		}
	}

	public virtual void Update()
	{
		// With three lines and talkTime 2, lines two and three appear 2 s and 4 s after entry, and
		// the conversation closes at 6 s.
		if (activated == true && Time.time > timeTracker + talkTime && dialogCount < dialogText.Length)
		{
			dialogWindow.text = dialogText[dialogCount];
			dialogCount++;
			krog.listening = true;
			timeTracker = Time.time;
		}
		if (activated == true && dialogCount >= dialogText.Length && Time.time > timeTracker + talkTime)
		{
			DialogFeeder feeder = (DialogFeeder)GetComponent(typeof(DialogFeeder));
			dialogWindow.text = string.Empty;
			spent = true;
			krog.listening = false;
			Destroy(textBox);
			Destroy(feeder);
		}
	}

	public virtual void Main()
	{
	}
}
