/*
 * Speeds up game time tenfold while its GUI button is held, by mouse or by touch, and swaps the
 * button image to match.
 */
using System;
using UnityEngine;

[Serializable]
public class fastforward : MonoBehaviour
{
    public Touch currentTouch;
    public Texture2D upButton;
    public Texture2D downButton;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // A touch that begins on the button starts fast-forward. Any touch that ends, anywhere on
        // screen, stops it.
        for (int n = 0; n < Input.touchCount; n++)
        {
            this.currentTouch = Input.touches[n];
            if (this.currentTouch.phase == TouchPhase.Began && this.guiTexture.HitTest(this.currentTouch.position))
            {
                this.FFW();
            }
            if (this.currentTouch.phase == TouchPhase.Ended)
            {
                this.StopFFW();
            }
        }
    }
    
    public virtual void OnMouseDown()
    {
        this.FFW();
    }
    
    public virtual void OnMouseUp()
    {
        this.StopFFW();
    }
    
    public virtual void FFW()
    {
        this.guiTexture.texture = this.downButton;
        // Time.timeScale scales Time.time, Time.deltaTime and WaitForSeconds, so timed dialogs and
        // coroutines also run ten times faster.
        Time.timeScale = 10;
    }
    
    public virtual void StopFFW()
    {
        this.guiTexture.texture = this.upButton;
        Time.timeScale = 1;
    }
    
    public virtual void Main()
    {
    }
}
