/*
 * Runs the cursor character's animation states and the scripted clearing of the blocked path.
 * Update keeps the "casting" animation looping while cursorState is "casting". When cursorState is
 * "lookatKrog", Update plays "turnaround" once and switches to "idle". The first player collision
 * while casting, with bothered still 0, spawns speechOne. clearPath, started from turnCursor,
 * destroys the debris, shakes the camera, throws rocks and drops the vine wall to ground level.
 * After two seconds it points the camera back at the player and frees them.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class cursorBehavior : MonoBehaviour
{
    public string cursorState = "casting";
    public ClickToMove krog;
    public int bothered;
    public GameObject dialog;
    public GameObject debris;
    public GameObject vineWall;
    public GameObject theCamera;
    public SmoothFollowWhaleDog smoothFollow;
    public AudioClip rumble;
    public GameObject target;
    public GameObject tossinRocks;
    public GameObject throwinRock;
    public Texture2D[] myScript;
    public AudioClip cursorAttack;
    public GameObject speechOne;
    
    public virtual void Start()
    {
        this.target = GameObject.FindGameObjectWithTag("Player");
        this.krog = this.target.GetComponent<ClickToMove>();
        this.theCamera = GameObject.FindGameObjectWithTag("MainCamera");
        this.smoothFollow = this.theCamera.GetComponent<SmoothFollowWhaleDog>();
        // The dialog texture stays hidden until something else enables it.
        this.dialog.guiTexture.enabled = false;
    }
    
    public virtual void Update()
    {
        // The IsPlaying check keeps the clip from restarting every frame.
        if (this.cursorState == "casting" && !this.animation.IsPlaying("casting"))
        {
            this.animation.Play("casting");
        }
        if (this.cursorState == "lookatKrog")
        {
            // "lookatKrog" lasts a single frame; the state moves to "idle" straight away, so the
            // turnaround plays only once.
            this.animation.Play("turnaround");
            this.cursorState = "idle";
        }
    }
    
    public virtual void OnCollisionEnter(Collision other)
    {
        // turnCursor sets bothered to 1, so after that, touching the cursor no longer spawns
        // speech.
        if (other.gameObject.tag == "Player" && this.cursorState == "casting" && this.bothered == 0)
        {
            this.cursorState = "lookatKrog";
            UnityEngine.Object.Instantiate(this.speechOne);
        }
    }
    
    public virtual IEnumerator clearPath()
    {
        // Once the wall sits at y = 0, later calls do nothing, so the path can be cleared only
        // once.
        if (this.vineWall.transform.position.y != 0)
        {
            this.krog.krogBusy = true;
            UnityEngine.Object.Destroy(this.debris);
            this.audio.PlayOneShot(this.rumble);
            StartCoroutine(this.shakeCam(0.8f));
            this.tossinRocks.animation.Play("Take 001");
            UnityEngine.Object.Instantiate(this.throwinRock, new Vector3(9.7f, 5.7f, -48F), Quaternion.Euler(0F, 0F, 0F));
            Vector3 wallPosition = this.vineWall.transform.position;
            wallPosition.y = 0;
            this.vineWall.transform.position = wallPosition;
            // shakeCam runs alongside this wait and keeps rewriting the follow distance; the
            // distance is set back to 20 only after the wait.
            yield return new WaitForSeconds(2);
            this.smoothFollow.target = this.target.transform;
            this.smoothFollow.distance = 20;
            this.krog.krogBusy = false;
        }
    }
    
    public virtual IEnumerator shakeCam(float shakeMultiplier)
    {
        float shakeAmount;
        int n = 0;
        while (n < 50)
        {
            // With int arguments, Random.Range excludes the maximum, so the distance jitters
            // between 19 and 20.
            shakeAmount = UnityEngine.Random.Range(19, 21);
            this.smoothFollow.distance = shakeAmount;
            yield return new WaitForSeconds(0.01f);
            n++;
        }
    }
    
    public virtual void Main()
    {
    }
}
