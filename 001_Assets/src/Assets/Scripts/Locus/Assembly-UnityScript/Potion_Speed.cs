/*
 * Runs a speed potion the player drinks by dashing into it. Drinking adds 7 to the player's
 * krogSpeed, hides the potion's renderer and collider, and spawns EatSound. Update then keeps the
 * hidden potion 6 units above the player. Once game time passes QuaffedTime plus 5, Update takes
 * the 7 back off and destroys the potion.
 */
using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class Potion_Speed : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject EatSound;

    public UnityEngine.GameObject target;

    public bool Drank;

    public int QuaffedTime;

    public UnityEngine.GameObject krogSpeedFX;

    public bool TriggerOnce;

    public ClickToMove krog;

    public Potion_Speed()
    {
    }

    public virtual void Start()
    {
        target = UnityEngine.GameObject.FindWithTag("Player");
        krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
    }

    public virtual void Update()
    {
        if (Drank == true)
        {
            transform.position = new UnityEngine.Vector3(target.transform.position.x, target.transform.position.y + 6, target.transform.position.z);
            // QuaffedTime is floored, so the boost lasts 4 to 5 seconds: drinking at 12.7 stores
            // 12, and the boost ends just after 17.
            if (!(UnityEngine.Time.time <= QuaffedTime + 5))
            {
                // The same 7 is subtracted here that DrinkMe added.
                krog.krogSpeed = krog.krogSpeed - 7;
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerMesh")
            if (ClickToMove.Dashing == true)
                DrinkMe();
    }

    public virtual void OnCollisionStay(UnityEngine.Collision other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerMesh")
            if (ClickToMove.Dashing == true)
                DrinkMe();
    }

    public virtual void DrinkMe()
    {
        // Both flags guard against the repeated calls that OnCollisionStay makes on every frame of
        // contact.
        if (!Drank && !TriggerOnce)
        {
            TriggerOnce = true;
            Drank = true;
            renderer.enabled = false;
            UnityEngine.GameObject NoisyEater = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(EatSound, target.transform.position, transform.rotation);
            collider.enabled = false;
            krog.krogSpeed = krog.krogSpeed + 7;
            QuaffedTime = UnityEngine.Mathf.FloorToInt(UnityEngine.Time.time);
        }
    }

    public virtual void Main()
    {
    }
}
