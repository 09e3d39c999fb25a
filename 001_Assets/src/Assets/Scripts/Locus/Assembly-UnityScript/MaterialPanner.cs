/*
 * Scrolls the renderer's main texture vertically on each physics step. When stagnant is false, y
 * moves at a steady rate set by offset. When stagnant is true, y swings back and forth on a sine
 * of elapsed time.
 */
using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class MaterialPanner : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Scroll speed in texture units per second. At 0.75, y rises from 0 to 1 in about 1.33
    /// seconds.
    /// </summary>
    public float offset;

    public bool stagnant;

    public float offCount;

    public bool dirBool;

    public MaterialPanner()
    {
        this.offset = 0.75f;
    }

    public virtual void Start()
    {
    }

    public virtual void FixedUpdate()
    {
        if (!stagnant)
        {
            // Wraps y back to 0 once it reaches 1, so the stored offset stays within one texture
            // repeat.
            if (renderer.material.mainTextureOffset.y >= 1)
                renderer.material.mainTextureOffset = new UnityEngine.Vector2(renderer.material.mainTextureOffset.x, 0);
            float scrolledY = renderer.material.mainTextureOffset.y + UnityEngine.Time.deltaTime * offset;
            UnityEngine.Vector2 scrolledOffset = renderer.material.mainTextureOffset;
            scrolledOffset.y = scrolledY;
            renderer.material.mainTextureOffset = scrolledOffset;
        }
        if (stagnant == true)
        {
            if (renderer.material.mainTextureOffset.y >= 1)
            {
                UnityEngine.Vector2 resetOffset = renderer.material.mainTextureOffset;
                resetOffset.y = 0;
                renderer.material.mainTextureOffset = resetOffset;
            }
            // Sets x to 0 and y to sin(time / 3), which swings between -1 and 1 about every 18.8
            // seconds and overrides the reset just above.
            renderer.material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(0, UnityEngine.Mathf.Sin(UnityEngine.Time.time / 3)));
        }
    }

    public virtual void Main()
    {
    }
}
