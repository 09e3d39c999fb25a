/*
 * Plays a short reveal of Dark Krog the first time the player touches this object.
 * OnCollisionEnter cancels dashing and starts ShowHim once. ShowHim plays the boss music and
 * spawns Dark Krog. It points the camera at him for one second, then back at the player. After
 * another second it removes him, frees the player and moves this object far out of the way. While
 * showHim is set, Update keeps dashing cancelled and the player busy every frame.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class seeDarkKrog : MonoBehaviour
{
    public bool triggered;
    public ClickToMove krog;
    public GameObject theCamera;
    public Transform oldTarget;
    public Vector3 raiseTarget;
    public GameObject darkKrog;
    public AudioClip bossMusic;
    public GameObject quakeFX;
    public bool showHim;
    public GameObject dk;
    
    public virtual void Start()
    {
        this.raiseTarget = this.transform.position+new Vector3(0F, 5F, 0F);
        this.theCamera = GameObject.FindGameObjectWithTag("MainCamera");
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        this.krog = player.GetComponent<ClickToMove>();
    }
    
    public virtual void Update()
    {
        if (this.showHim == true)
        {
            // This is re-applied every frame during the reveal, so player input cannot start a
            // dash.
            ClickToMove.Dashing = false;
            this.krog.krogBusy = true;
        }
    }
    
    public virtual void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player" && !this.triggered)
        {
            ClickToMove.Dashing = false;
            this.triggered = true;
            StartCoroutine(this.ShowHim());
        }
    }
    
    public virtual IEnumerator ShowHim()
    {
        this.showHim = true;
        this.audio.PlayOneShot(this.bossMusic);
        this.dk = (GameObject) UnityEngine.Object.Instantiate(this.darkKrog, new Vector3(40.7f, 1, -46.97f), Quaternion.Euler(0F, 90F, 0F));
        // The camera must have a ChangeTarget method that takes a Transform; SendMessage calls it
        // by name.
        this.theCamera.SendMessage("ChangeTarget", this.dk.transform);
        yield return new WaitForSeconds(1);
        this.theCamera.SendMessage("ChangeTarget", this.krog.gameObject.transform);
        this.showHim = false;
        yield return new WaitForSeconds(1);
        UnityEngine.Object.Destroy(this.dk);
        this.krog.krogBusy = false;
        // The object is moved a million units up rather than destroyed; the triggered flag already
        // stops a second run.
        Vector3 hiddenPosition = this.transform.position;
        hiddenPosition.y = 1000000;
        this.transform.position = hiddenPosition;
    }
    
    public virtual void Main()
    {
    }
}
