/*
 * Plays a timed run of dialog lines after the Blockman boss is beaten and the player touches this
 * trigger. Start caches the boss component, the player's ClickToMove, the DialogWindow text and
 * the shared DialogBox. Update turns this object's collider off once the boss is gone or out of
 * health. OnTriggerEnter starts the dialog only when that collider is already off and the
 * DialogBox is free. While the dialog runs, Update shows one line per talkTime seconds, then hands
 * the DialogBox and the player back and destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class BlockmanDefeatDialog : MonoBehaviour
{
    public string[] dialogText;
    private float timeTracker;
    private int dialogCount;
    private bool activeDialog;
    private GameObject dialogWindow;
    private DialogBox dialogBox;
    public int talkTime = 2;
    public bool freezePlayer;
    private ClickToMove krog;
    public GameObject blockTarget;
    public BlockmanBasic blockmanBasic;
    
    public virtual void Start()
    {
        this.blockmanBasic = (BlockmanBasic) this.blockTarget.GetComponent(typeof(BlockmanBasic));
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        this.krog = player.GetComponent<ClickToMove>();
        this.timeTracker = Time.time;
        this.dialogWindow = GameObject.Find("DialogWindow");
        this.dialogBox = (DialogBox) GameObject.Find("DialogBoxObj").GetComponent(typeof(DialogBox));
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        // The disabled-collider check ties the start of the dialog to the boss's defeat, because
        // only Update turns the collider off, and only after that.
        if (other.gameObject.tag == "Player" && !this.collider.enabled && !this.dialogBox.isBusy)
        {
            this.dialogBox.isBusy = true;
            this.activeDialog = true;
            this.dialogBox.moveDirection = false;
            this.dialogBox.iamVisible = false;
        }
    }
    
    public virtual void Update()
    {
        // A destroyed component compares equal to null in Unity, so a removed boss counts the same
        // as one at zero health.
        if (this.blockmanBasic == null || this.blockmanBasic.Health <= 0)
        {
            this.collider.enabled = false;
        }
        if (this.dialogBox.isActive == true && this.freezePlayer)
        {
            this.krog.krogBusy = true;
        }
        if (this.activeDialog == true)
        {
            this.dialogBox.isActive = true;
            // Screen.height is halved as an integer before scaling; for example, 1080 gives 540 *
            // 0.85 = 459 pixels.
            float offsetY = ((float) (Screen.height/2))*0.85F;
            Vector2 textOffset = this.dialogWindow.guiText.pixelOffset;
            textOffset.y = offsetY;
            this.dialogWindow.guiText.pixelOffset = textOffset;
            // Lines advance only once more than talkTime seconds have passed since timeTracker.
            // Because timeTracker is first set in Start, the first line can appear at once. For
            // example, with talkTime 2 and a line shown at t=10, the next line appears on the
            // first frame after t=12.
            if (this.dialogCount < this.dialogText.Length && !(this.timeTracker+this.talkTime >= Time.time))
            {
                MonoBehaviour.print("whaa" + this.dialogCount + " " + this.dialogText.Length);
                this.dialogWindow.guiText.text = this.dialogText[this.dialogCount];
                this.timeTracker = Time.time;
                this.dialogCount = this.dialogCount+1;
            }
            // After the last line, dialogCount equals Length, and the dialog waits one more
            // talkTime before closing. An empty dialogText closes on the first frame that is at
            // least talkTime after the last timeTracker reset.
            if (this.dialogCount == this.dialogText.Length && !(this.timeTracker+this.talkTime >= Time.time))
            {
                this.dialogWindow.guiText.text = string.Empty;
                this.activeDialog = false;
                this.dialogBox.iamVisible = false;
                this.dialogBox.isActive = true;
                this.dialogBox.moveDirection = true;
                this.dialogBox.isBusy = false;
                this.freezePlayer = false;
                this.krog.krogBusy = false;
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
