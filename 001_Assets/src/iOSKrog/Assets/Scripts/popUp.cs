/*
 * On Start the object drops to ypositionLow, and after delay seconds it eases back up to its
 * starting height.
 */
using UnityEngine;

using System;

[Serializable]
public class popUp : MonoBehaviour
{
    public float originalHeight;
    public float ypositionLow = -25;
    public float speed = 8;
    public float delay = 0.5f;
    public void  Start ()
    {
        originalHeight = transform.position.y;
        delay += Time.time;
        transform.position = new Vector3(transform.position.x, ypositionLow, transform.position.z);
    }

    public void  Update ()
    {
        if (Time.time > delay)
        {
            // Each frame it covers Time.deltaTime*speed of the remaining gap, about 13% at 60 fps
            // with speed 8.
            transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, originalHeight, (Time.deltaTime * speed)), transform.position.z);
        }
    }
}
