/*
 * Removes its own game object two seconds after it starts, so anything carrying this script only
 * appears briefly.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class eekScript : MonoBehaviour
{
    public eekScript()
    {
    }

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
