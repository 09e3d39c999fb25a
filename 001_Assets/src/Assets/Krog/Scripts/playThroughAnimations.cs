/*
 * Plays a cutscene as eleven animation clips in order on this object, then fades and loads the
 * castle garden level. Start is a coroutine that queues one clip at a time. It polls
 * animation.isPlaying until that clip ends, and it switches the character's eye material and fires
 * effects and sound at fixed points. OnGUI runs alongside it and offers a skip button with a
 * confirmation overlay. Confirming loads the same level at once.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class playThroughAnimations : MonoBehaviour
{
    public GameObject krog;
    public Material openEyes;
    public Material closeEyes;
    public GameObject hitParticle;
    public Transform hitSpot;
    public AudioClip rawr;
    public GameObject fadeOut;
    public Texture2D skipButton;
    public Texture2D skipButton2;
    /// <summary>
    /// Skip overlay state: "none" shows the skip button, and "confirm" shows the yes/no prompt.
    /// </summary>
    public string state;
    public GUISkin guiCustom;
    public GUISkin guiCustom2;

    public playThroughAnimations()
    {
        state = "none";
    }

    public virtual IEnumerator Start()
    {
        // The eyes stay closed through scenes 1 to 9.
        krog.renderer.material = closeEyes;
        animation.PlayQueued("scene1");
        // One frame passes before the loop checks isPlaying, so the queued clip has a frame to
        // start.
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        animation.PlayQueued("scene2");
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        animation.PlayQueued("scene3");
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        animation.PlayQueued("scene4");
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        animation.PlayQueued("scene5");
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        animation.PlayQueued("scene6");
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        animation.PlayQueued("scene7");
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        animation.PlayQueued("scene8");
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        animation.PlayQueued("scene9");
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        // At the end of scene 9 the eyes open and the hit particle spawns at hitSpot, just before
        // scene 10.
        krog.renderer.material = openEyes;
        Instantiate(hitParticle, hitSpot.position, hitSpot.rotation);
        animation.PlayQueued("scene10");
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        audio.PlayOneShot(rawr);
        animation.PlayQueued("scene11");
        yield return null;
        while (animation.isPlaying)
        {
            yield return null;
        }
        // Waits half a second after the last clip, spawns the fade object, and gives it one second
        // before the level loads.
        yield return new WaitForSeconds(0.500000f);
        Instantiate(fadeOut);
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Act1_castlegarden");
    }

    public virtual void OnGUI()
    {
        GUI.skin = guiCustom;
        // The button sits in the top-right corner, 20% of the screen width wide and 10% of the
        // width high. On a 1000-pixel-wide screen that is x 800, width 200, height 100.
        if (state == "none" && GUI.Button(new Rect(Screen.width - Screen.width*0.200000f, 0, Screen.width*0.200000f, Screen.width*0.100000f), skipButton))
        {
            state = "confirm";
        }
        if (state == "confirm")
        {
            GUI.skin = guiCustom2;
            // The overlay rectangle extends 5 pixels past every edge, so it covers the whole
            // screen.
            GUI.DrawTexture(new Rect(-5, -5, Screen.width + 10, Screen.height + 10), skipButton2);
            GUI.Label(new Rect(0, Screen.height*0.400000f, Screen.width, Screen.width*0.070000f), "Skip this scene?");
            // Choosing Yes loads the level straight away, whatever point the Start coroutine has
            // reached.
            if (GUI.Button(new Rect(Screen.width*0.370000f, Screen.height*0.500000f, Screen.width*0.140000f, Screen.width*0.100000f), "Yes"))
            {
                Application.LoadLevel("Act1_castlegarden");
            }
            if (GUI.Button(new Rect(Screen.width*0.500000f, Screen.height*0.500000f, Screen.width*0.140000f, Screen.width*0.100000f), "No"))
            {
                // Choosing No returns to the plain skip button. The cutscene keeps playing the
                // whole time the prompt is open.
                state = "none";
            }
        }
    }

    public virtual void Main()
    {
    }
}
