/*
 * Makes a block sink out of the level when the player first touches it, then loads the next level.
 * OnCollisionEnter sets a static flag shared by every block and starts StartFalling. StartFalling
 * begins the fall, fades the screen and plays a rumble. After one second, it saves the next level
 * index with both percentages set to 0 and loads the "Loader" scene. While falling, Update lowers
 * the block and turns down the music.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class fallOnTouch : MonoBehaviour
{
    public bool falling;
    public float fallDepth;
    public AudioClip rumble;
    public GameObject fadeOut;
    /// <summary>
    /// Because this flag is static, the first block touched blocks all the others, and the flag
    /// stays set across scene loads unless reset.
    /// </summary>
    [NonSerialized]
    public static bool blockTriggered;
    public GameObject musicMaker;
    public int nextLevel;
    public ClickToMove player;
    public AudioSource otherMusic;
    
    public virtual void Update()
    {
        if (this.falling == true)
        {
            // The drop is per frame rather than per second, so the fall speed follows the frame
            // rate.
            float fallenY = this.transform.position.y - 0.2f;
            Vector3 fallPosition = this.transform.position;
            fallPosition.y = fallenY;
            this.transform.position = fallPosition;
            // Adds to the quaternion's raw x component, not to an angle in degrees.
            float tiltedX = this.transform.rotation.x + 0.001f;
            Quaternion fallRotation = this.transform.rotation;
            fallRotation.x = tiltedX;
            this.transform.rotation = fallRotation;
            // The volume falls by 0.1 per frame until it is at or below 0.1; for example, starting
            // at 1.0 it stops near 0.1 after nine frames.
            if (!(this.otherMusic.volume <= 0.1f))
            {
                this.otherMusic.volume = this.otherMusic.volume - 0.1f;
            }
        }
    }
    
    public virtual void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player" && !fallOnTouch.blockTriggered)
        {
            fallOnTouch.blockTriggered = true;
            StartCoroutine(this.StartFalling());
        }
    }
    
    public virtual IEnumerator StartFalling()
    {
        if (!this.falling)
        {
            this.otherMusic = (AudioSource) this.musicMaker.GetComponent(typeof(AudioSource));
            this.falling = true;
            UnityEngine.Object.Instantiate(this.fadeOut, new Vector3(0.5f, 0.5f, 5), Quaternion.Euler(0F, 0F, 0F));
            this.audio.PlayOneShot(this.rumble);
            yield return new WaitForSeconds(1);
            // The next build index after the current scene is stored as currentLevel for the
            // Loader scene to use.
            this.nextLevel = Application.loadedLevel+1;
            PlayerPrefs.SetFloat("enemyPercent", 0);
            PlayerPrefs.SetFloat("containerPercent", 0);
            PlayerPrefs.SetInt("currentLevel", this.nextLevel);
            // Cleared before the scene change so that blocks in the next scene can trigger again.
            fallOnTouch.blockTriggered = false;
            Application.LoadLevel("Loader");
        }
    }
    
    public virtual void Main()
    {
    }
}
