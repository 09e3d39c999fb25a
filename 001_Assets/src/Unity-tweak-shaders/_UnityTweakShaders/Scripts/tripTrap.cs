/*
 * When a Player-tagged object collides with it, the object turns off its collider, spawns the trap
 * prefab in its own place and removes itself.
 */
using UnityEngine;

using System;

using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[Serializable]
public class tripTrap : MonoBehaviour
{
    public GameObject trap;
    public void  OnCollisionEnter (Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            collider.enabled = false;
            Instantiate(trap, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
