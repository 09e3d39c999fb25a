/*
 * While the player is in contact with this object, the player's Rigidbody mass is set to 30. When
 * contact ends, the mass is set to 200.
 */
using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class ReduceGravOnStairs : UnityEngine.MonoBehaviour
{
    public ReduceGravOnStairs()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionStay(UnityEngine.Collision other)
    {
        // Set on every frame of contact, not just once on entry.
        if (other.gameObject.tag == "Player")
            other.rigidbody.mass = 30;
    }

    public virtual void OnCollisionExit(UnityEngine.Collision other)
    {
        // On leaving, the mass is set to a fixed 200, not to whatever value it had before contact.
        if (other.gameObject.tag == "Player")
            other.rigidbody.mass = 200;
    }

    public virtual void Main()
    {
    }
}
