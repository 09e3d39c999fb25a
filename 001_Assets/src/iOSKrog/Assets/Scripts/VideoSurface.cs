/*
 * A flat surface that grows in X and Z for three seconds, then shrinks and destroys itself.
 * Meanwhile its texture offset swings back and forth every 0.1 s.
 */
using UnityEngine;

using System;

[Serializable]
public class VideoSurface : MonoBehaviour
{
    public float nudge;
    public bool dir;
    public float timeOut;
    public void  Start ()
    {
        timeOut = Time.time + 3;
        InvokeRepeating("panTexture", 0.1f, 0.1f);
    }

    public void  Update ()
    {
        if ((transform.localScale.x < 18 && Time.time < timeOut))
        {
            transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x, 16, (Time.deltaTime * 4)), transform.localScale.y, Mathf.Lerp(transform.localScale.z, 16, (Time.deltaTime * 4)));
        }
        if ((transform.localScale.x > 0.1f && Time.time > timeOut))
        {
            transform.localScale = new Vector3(Mathf.Lerp(transform.localScale.x, 0.05f, (Time.deltaTime * 7)), transform.localScale.y, Mathf.Lerp(transform.localScale.z, 0.05f, (Time.deltaTime * 7)));
        }
        // Shrinking aims at 0.05, which is below this 0.1 cutoff, so the eased scale does cross it
        // and the object is removed.
        if ((transform.localScale.x < 0.1f && Time.time > timeOut))
        {
            Destroy(gameObject);
        }
    }

    public void  panTexture ()
    {
        if (dir == false)
        {
            nudge += 0.1f;
            if (nudge > 0.9f)
            {
                dir = true;
            }
        }
        // Both checks can run in one call. When the first one flips dir at the top, this one steps
        // back at once, so the offset holds for one tick before it starts falling.
        if (dir == true)
        {
            nudge -= 0.1f;
            if (nudge < 0.1f)
            {
                dir = false;
            }
        }
        renderer.material.SetTextureOffset("_MainTex", new Vector2(nudge, 0));
    }
}
