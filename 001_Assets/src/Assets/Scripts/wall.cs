/*
 * Swaps a wall through three stages as the player comes back after each drop, and plays the crash
 * effects for each new stage. OnTriggerEnter replaces "stage1" with a stage2 clone when the
 * level's dropCount is 1, and a stage2 clone with a stage3 clone when dropCount is 2. The new
 * stage spawns at the old one's position and rotation. Start tells the stages apart by object
 * name. A stage2 clone plays a small crash and a shake and holds the player for one second. A
 * stage3 clone stops the camera's audio, shakes the camera three times, spawns Dark Krog and moves
 * the objective progress to 4. It frees the player about 1.9 seconds in and removes Dark Krog four
 * seconds later.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class wall : MonoBehaviour
{
    public level00vars lev;
    public bool used;
    public GameObject stage2;
    public GameObject stage3;
    public GameObject theCamera;
    public SmoothFollowWhaleDog cam;
    public Objectives objText;
    public AudioClip smallCrash;
    public AudioClip bigCrash;
    public GameObject eekDialog;
    public GameObject target;
    public ClickToMove krog;
    public GameObject darkKrog;
    
    public virtual IEnumerator Start()
    {
        this.target = GameObject.FindGameObjectWithTag("Player");
        this.krog = this.target.GetComponent<ClickToMove>();
        GameObject objectiveObject = GameObject.Find("ObjectiveText");
        this.objText = objectiveObject.GetComponent<Objectives>();
        GameObject levelObj = GameObject.Find("Level00_CastleGarden");
        this.lev = levelObj.GetComponent<level00vars>();
        this.theCamera = GameObject.Find("Camera");
        this.cam = this.theCamera.GetComponent<SmoothFollowWhaleDog>();
        // Relies on Instantiate adding "(Clone)" to the name, so a stage placed by hand in the
        // scene under that name would also run this branch.
        if (this.gameObject.name == "stage2(Clone)")
        {
            this.audio.PlayOneShot(this.smallCrash);
            StartCoroutine(this.shakeCam(1));
            this.krog.krogBusy = true;
            yield return new WaitForSeconds(1);
            this.krog.krogBusy = false;
        }
        if (this.gameObject.name == "stage3(Clone)")
        {
            this.krog.krogBusy = true;
            this.audio.PlayOneShot(this.bigCrash);
            // Stops the audio source on the camera object, not just this crash sound.
            this.theCamera.audio.Stop();
            StartCoroutine(this.shakeCam(1.8f));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(this.shakeCam(1.4f));
            GameObject dark = (GameObject) UnityEngine.Object.Instantiate(this.darkKrog, new Vector3(-46F, 38F, 18F), Quaternion.Euler(0F, 0F, 0F));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(this.shakeCam(1.4f));
            // Objectives.progress is set to 4 here; Objectives decides what that value shows.
            this.objText.progress = 4;
            yield return new WaitForSeconds(0.4f);
            yield return new WaitForSeconds(0.5f);
            // Timing: 0.5 + 0.5 + 0.4 + 0.5 = 1.9 seconds after spawn, the player can move again,
            // and Dark Krog is destroyed 4 seconds after that.
            this.krog.krogBusy = false;
            yield return new WaitForSeconds(4);
            UnityEngine.Object.Destroy(dark);
        }
    }
    
    public virtual void Update()
    {
    }
    
    public virtual IEnumerator shakeCam(float shakeMultiplier)
    {
        float shakeAmount;
        int n = 0;
        // Fifteen steps, each at least 0.03 seconds long. Each step moves the camera by the same
        // random amount on x, y and z, added to its current position. For example, a multiplier of
        // 1.8 gives up to 3.6 units per step.
        while (n < 15)
        {
            shakeAmount = UnityEngine.Random.Range(-2f, 2f)*shakeMultiplier;
            float shakenX = this.theCamera.transform.position.x + shakeAmount;
            Vector3 camPosition = this.theCamera.transform.position;
            camPosition.x = shakenX;
            this.theCamera.transform.position = camPosition;
            float shakenY = this.theCamera.transform.position.y + shakeAmount;
            camPosition = this.theCamera.transform.position;
            camPosition.y = shakenY;
            this.theCamera.transform.position = camPosition;
            float shakenZ = this.theCamera.transform.position.z + shakeAmount;
            camPosition = this.theCamera.transform.position;
            camPosition.z = shakenZ;
            this.theCamera.transform.position = camPosition;
            yield return new WaitForSeconds(0.03F);
            n++;
        }
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // dropCount comes from level00vars. Each stage reacts only at its own count, so
            // touching the wall at any other count does nothing.
            if (this.lev.dropCount == 1 && this.gameObject.name == "stage1")
            {
                UnityEngine.Object.Instantiate(this.stage2, this.transform.position, this.transform.rotation);
                UnityEngine.Object.Destroy(this.gameObject);
            }
            if (this.lev.dropCount == 2 && this.gameObject.name == "stage2(Clone)")
            {
                UnityEngine.Object.Instantiate(this.stage3, this.transform.position, this.transform.rotation);
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
