/*
 * A vine that strikes the player when they stand in its trigger and are in its line of sight.
 * While idle, OnTriggerStay casts a ray forward. A hit on the player switches state to "attack"
 * and starts Attack. Attack damages and stuns the player's ClickToMove, pushes the player, waits,
 * then returns to idle.
 */
using System.Collections; 

using UnityEngine;

using System;

using System.Collections.Generic;

using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[Serializable]
public class SnapVine : MonoBehaviour
{
    public float pushAmount;
    public int pushDamage;
    public float pushDelay;
    Ray ray;
    RaycastHit hit;
    Vector3 raySource;
    GameObject krog;
    /// <summary>
    /// "idle" lets OnTriggerStay start a strike; "attack" blocks further strikes until Attack ends.
    /// </summary>
    string state = "idle";
    public GameObject hitParticle;
    public void  OnTriggerStay (Collider other)
    {
        if (other.gameObject.tag == "Player" && state == "idle")
        {
            // The ray starts at the vine's x and z but 2 units above the player's y. For example,
            // a player at y 1 gives a ray at height 3.
            raySource = new Vector3(transform.position.x, other.transform.position.y + 2, transform.position.z);
            krog = other.gameObject;
            // The reach is 20 units, and the first collider hit must be the player, so anything in
            // between blocks the strike.
            if (Physics.Raycast(raySource, transform.forward, out hit, 20) && hit.collider.gameObject.tag == "Player")
            {
                // Set before starting the coroutine so later OnTriggerStay calls cannot start a
                // second one.
                state = "attack";
                StartCoroutine(Attack());
            }
        }
    }

    public IEnumerator  Attack ()
    {
        if (state == "attack")
        {
            animation.Play("attack");
            yield return new WaitForSeconds(0.1f);
            Instantiate(hitParticle, krog.transform.position, Quaternion.identity);
            ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).dontMove = true;
            ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).StartCoroutine(((ClickToMove)krog.GetComponent(typeof(ClickToMove))).IsStunned());
            ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).StartCoroutine(((ClickToMove)krog.GetComponent(typeof(ClickToMove))).GettingHit());
            ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).Health = ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).Health - pushDamage;
            // This replaces the player's velocity rather than adding to it; a pushAmount of 10
            // sends the player at speed 10 along the vine's forward.
            krog.rigidbody.velocity = transform.forward * pushAmount;
            yield return new WaitForSeconds(pushDelay);
            ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).dontMove = false;
            state = "idle";
        }
    }

    public void  Update ()
    {
        // Only acts while idle, so the attack animation is not cut off.
        if (state == "idle" && !animation.IsPlaying("idle"))
        {
            animation.Play("idle");
        }
    }
}
