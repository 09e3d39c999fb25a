/*
 * A vine hazard that smashes whatever stands in its trigger and can be beaten down by dashing into
 * it. A string state field (idle, attack, hit, dying) gates the coroutines. While the vine is
 * idle, a player in the trigger starts Attack and an enemy starts AttackEnemy, and each returns
 * the vine to idle when it finishes. Dashing contact starts GetHit, which subtracts the player's
 * attack from Health, and Update starts Die once Health reaches zero.
 */
using System.Collections; 

using UnityEngine;

using System;

using System.Collections.Generic;

using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[Serializable]
public class SmashVine : MonoBehaviour
{
    public float pushAmount;
    public int pushDamage;
    GameObject krog;
    GameObject enemy;
    string state = "idle";
    public GameObject hitParticle;
    public GameObject getHitParticle;
    /// <summary>
    /// Set while something stays in the trigger, and cleared by OnTriggerExit only for the player.
    /// The attack coroutines read it after the wind-up to decide whether the blow lands.
    /// </summary>
    public bool targeted;
    public Transform smashPos;
    public int Health = 5;
    public void  OnTriggerStay (Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            targeted = true;
            if (krog == null)
            {
                krog = other.gameObject;
            }
            if (state == "idle")
            {
                state = "attack";
                StartCoroutine(Attack());
            }
        }
        // Only solid enemy colliders count, and an object with that exact name is skipped.
        if ((other.gameObject.tag == "Enemy" && !other.isTrigger && other.gameObject.name != "LocomenNoHelm_Black"))
        {
            targeted = true;
            enemy = other.gameObject;
            if (state == "idle")
            {
                state = "attack";
                StartCoroutine(AttackEnemy());
            }
        }
    }

    public void  Update ()
    {
        if (Health <= 0 && state != "dying")
        {
            StartCoroutine(Die());
        }
        if (Health > 0 && state == "idle" && !animation.IsPlaying("idle"))
        {
            animation.Play("idle");
        }
    }

    public IEnumerator  Die ()
    {
        state = "dying";
        animation.Play("burn");
        yield return new WaitForSeconds(1);
        // Only this component is removed after the one-second burn; the game object and its
        // animation stay.
        Destroy(gameObject.GetComponent(typeof(SmashVine)));
    }

    public void  OnCollisionStay (Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (krog == null)
            {
                krog = other.gameObject;
            }
            // The hit state blocks another GetHit during the 0.5 s that GetHit waits, since
            // contact is reported every frame.
            if ((ClickToMove.Dashing == true && state != "hit"))
            {
                state = "hit";
                StartCoroutine(GetHit());
            }
        }
    }

    public IEnumerator  GetHit ()
    {
        // The cast truncates: a krogAttack of 2.5 takes Health from 5 to 2. Each hit also shrinks
        // the vine to 95% of its height, so three hits leave 0.857 of the original.
        Health = (int)(Health - ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).krogAttack);
        Instantiate(getHitParticle, krog.transform.position, Quaternion.identity);
        float scaleY = transform.localScale.y * 0.95f;
        transform.localScale = new Vector3(transform.localScale.x, scaleY, transform.localScale.z);
        animation.Play("hit");
        yield return new WaitForSeconds(0.5f);
        state = "idle";
    }

    public void  OnTriggerExit (Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            targeted = false;
        }
    }

    public IEnumerator  Attack ()
    {
        if (state == "attack")
        {
            animation.Play("attack");
            Instantiate(hitParticle, smashPos.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            // The blow lands only if the player is still in the trigger 0.3 s after the swing. The
            // player is then locked in place, stunned, damaged by pushDamage and launched upward
            // at pushAmount.
            if (targeted)
            {
                yield return new WaitForSeconds(0.1f);
                ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).dontMove = true;
                ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).StartCoroutine(((ClickToMove)krog.GetComponent(typeof(ClickToMove))).IsStunned());
                ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).StartCoroutine(((ClickToMove)krog.GetComponent(typeof(ClickToMove))).GettingHit());
                ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).Health = ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).Health - pushDamage;
                krog.rigidbody.velocity = Vector3.up * pushAmount;
            }
            // dontMove is cleared whether or not the blow landed. A full cycle takes 0.8 s or 0.9
            // s before another attack can start.
            yield return new WaitForSeconds(0.5f);
            ((ClickToMove)krog.GetComponent(typeof(ClickToMove))).dontMove = false;
            state = "idle";
        }
    }

    public IEnumerator  AttackEnemy ()
    {
        if (state == "attack")
        {
            animation.Play("attack");
            Instantiate(hitParticle, smashPos.position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            if (targeted)
            {
                yield return new WaitForSeconds(0.1f);
                // An enemy with a LocomenBasic component is set to zero health and the attacked
                // state.
                if (((LocomenBasic)enemy.GetComponent(typeof(LocomenBasic))))
                {
                    ((LocomenBasic)enemy.GetComponent(typeof(LocomenBasic))).locoHealth = 0;
                    ((LocomenBasic)enemy.GetComponent(typeof(LocomenBasic))).state = "attacked";
                }
            }
            yield return new WaitForSeconds(0.5f);
            state = "idle";
        }
    }
}
