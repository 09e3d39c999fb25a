/*
 * Runs a timed run of dialog lines when the player enters this trigger, as long as the shared
 * DialogBox is not already busy. OnTriggerEnter claims the DialogBox by setting isBusy, which
 * stops other triggers of this kind from starting. Update then places the text, shows one line per
 * talkTime seconds, and waits one more talkTime after the last line. It then clears the text,
 * frees the DialogBox and destroys this object. When freezePlayer is set, the player is held
 * Stunned for the whole dialog and released at the end.
 */
using System;
using UnityEngine;

[Serializable]
public class DialogTrigger : MonoBehaviour
{
    public string[] dialogText;
    public float timeTracker;
    public int dialogCount;
    public bool activeDialog;
    public GameObject dialogWindow;
    public DialogBox dialogBox;
    public int talkTime = 2;
    public bool freezePlayer;
    public GameObject target;
    public ClickToMove krog;
    
    public virtual void Start()
    {
        this.target = GameObject.FindWithTag("Player");
        this.krog = this.target.GetComponent<ClickToMove>();
        this.timeTracker = Time.time;
        this.dialogWindow = GameObject.Find("DialogWindow");
        this.dialogBox = (DialogBox) GameObject.Find("DialogBoxObj").GetComponent(typeof(DialogBox));
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        // isBusy is the lock between dialog triggers; a second trigger entered meanwhile ignores
        // the player and gets no retry until the player enters it again.
        if (other.gameObject.tag == "Player" && !this.dialogBox.isBusy)
        {
            this.dialogBox.isBusy = true;
            this.activeDialog = true;
            this.dialogBox.moveDirection = false;
            this.dialogBox.iamVisible = false;
        }
    }
    
    public virtual void Update()
    {
        if (this.activeDialog == true)
        {
            // Stunned is set again every frame while the dialog is active, so anything that clears
            // it mid-dialog is overridden on the next frame.
            if (this.freezePlayer == true)
            {
                this.krog.Stunned = true;
            }
            this.dialogBox.isActive = true;
            // Half the screen height in whole pixels, times 0.8; for example, a height of 720
            // gives 360 * 0.8 = 288 pixels.
            float offsetY = ((float) (Screen.height/2))*0.8F;
            Vector2 textOffset = this.dialogWindow.guiText.pixelOffset;
            textOffset.y = offsetY;
            this.dialogWindow.guiText.pixelOffset = textOffset;
            // The first line appears as soon as more than talkTime has passed since Start, which
            // may already be true when the player enters.
            if (this.dialogCount < this.dialogText.Length && !(this.timeTracker+this.talkTime >= Time.time))
            {
                MonoBehaviour.print("whaa" + this.dialogCount + " " + this.dialogText.Length);
                this.dialogWindow.guiText.text = this.dialogText[this.dialogCount];
                this.timeTracker = Time.time;
                this.dialogCount = this.dialogCount+1;
            }
            // This is only reached after the last line has been on screen for more than talkTime.
            if (this.dialogCount == this.dialogText.Length && !(this.timeTracker+this.talkTime >= Time.time))
            {
                this.dialogWindow.guiText.text = string.Empty;
                this.activeDialog = false;
                this.dialogBox.iamVisible = false;
                this.dialogBox.isActive = true;
                this.dialogBox.moveDirection = true;
                this.dialogBox.isBusy = false;
                // Only undoes the stun when this trigger applied it.
                if (this.freezePlayer == true)
                {
                    this.krog.Stunned = false;
                }
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
