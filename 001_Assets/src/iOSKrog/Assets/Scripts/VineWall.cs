/*
 * A breakable vine wall that loses one Health for each dashing hit from the player and collapses
 * at zero.
 */
using System.Collections; 

using UnityEngine;

using System;

using System.Collections.Generic;

using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[Serializable]
public class VineWall : MonoBehaviour
{
    public ClickToMove krog;
    public int Health = 2;
    public void  Start ()
    {
    }

    public void  Update ()
    {
        if ((collider.enabled == true && !animation.IsPlaying("idle")))
        {
            animation.Play("idle");
        }
    }

    public void  OnCollisionStay (Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            krog = (ClickToMove)other.gameObject.GetComponent(typeof(ClickToMove));
            if (ClickToMove.Dashing == true)
            {
                StartCoroutine(GetHit());
            }
        }
    }

    public IEnumerator  GetHit ()
    {
        // Dashing is cleared first so the next frame's contact does not start another hit. With
        // Health at 2, two dashes bring the wall down, and each hit shrinks it to 80% of its
        // height.
        ClickToMove.Dashing = false;
        krog.dontMove = true;
        Health--;
        float scaleY = transform.localScale.y * 0.8f;
        transform.localScale = new Vector3(transform.localScale.x, scaleY, transform.localScale.z);
        if (Health <= 0)
        {
            animation.Play("falldown");
            // Disabling the collider also stops Update from replaying idle over falldown.
            collider.enabled = false;
        }
        krog.StartCoroutine(krog.GettingHit());
        yield return new WaitForSeconds(0.2f);
        krog.dontMove = false;
    }
}
