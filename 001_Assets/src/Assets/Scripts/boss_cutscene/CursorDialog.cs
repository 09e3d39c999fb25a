/*
 * Shows a run of lines in DialogWindow when the player stays inside this trigger, then sends the
 * cursor actor away with Depart. OnTriggerStay shows the first line at once and sets the player's
 * listening flag, which blocks any other CursorDialog from starting. Update then shows each later
 * line talkTime seconds after the one before. Once all lines are shown and one more talkTime has
 * passed, it clears the text, resets listening and destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class CursorDialog : MonoBehaviour
{
    public string[] dialogText;
    private float timeTracker;
    public int dialogCount;
    public bool activated;
    public GUIText dialogWindow;
    public int talkTime = 2;
    private ClickToMove krog;
    public GameObject cursorTarget;
    public CursorFollow cursorActor;
    
    public virtual void Start()
    {
        this.cursorTarget = GameObject.Find("placeholder_Cursor");
        this.cursorActor = (CursorFollow) this.cursorTarget.GetComponent(typeof(CursorFollow));
        this.dialogCount = 0;
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        this.krog = player.GetComponent<ClickToMove>();
        this.timeTracker = Time.time;
        this.dialogWindow = GameObject.Find("DialogWindow").guiText;
    }
    
    public virtual void OnTriggerStay(Collider who)
    {
        // The activated check makes this run once. The listening check keeps this dialog from
        // starting over one that is already playing.
        if (!this.activated && who.gameObject.tag == "Player" && !this.krog.listening)
        {
            this.krog.listening = true;
            this.timeTracker = Time.time;
            // Needs at least one entry in dialogText; dialogCount becomes 1 so that Update
            // continues from the second line.
            this.dialogWindow.text = this.dialogText[0];
            this.dialogCount = this.dialogCount+1;
            this.activated = true;
        }
    }
    
    public virtual void Update()
    {
        if (this.activated == true && !(Time.time <= this.timeTracker+this.talkTime))
        {
            if (this.dialogCount < this.dialogText.Length)
            {
                this.krog.listening = true;
                this.dialogWindow.text = this.dialogText[this.dialogCount];
                this.dialogCount = this.dialogCount+1;
                this.timeTracker = Time.time;
            }
        }
        // For example, with three lines and talkTime 2 starting at t, lines appear at t, just
        // after t+2 and just after t+4, and the dialog closes just after t+6.
        if (this.activated == true && this.dialogCount >= this.dialogText.Length && !(Time.time <= this.timeTracker+this.talkTime))
        {
            this.dialogWindow.text = string.Empty;
            this.cursorActor.Depart();
            this.krog.listening = false;
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void Main()
    {
    }
}
