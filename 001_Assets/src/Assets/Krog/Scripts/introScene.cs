/*
 * Steps an intro cutscene through the animation clips "part1" to "part6", with sound effects, then
 * loads the castle garden level. Update advances the step either on a mouse click or when the
 * current clip's time runs out. MoveOn picks and plays the clip for the current progress value. It
 * also resets timeForward from that clip's length. The shared fields progress, played and
 * timeForward tie the two together.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class introScene : MonoBehaviour
{
    public int progress;
    public bool looping;
    /// <summary>
    /// Earliest time at which another click may advance the scene. Each accepted click pushes it 2
    /// s ahead.
    /// </summary>
    public float timeOut;
    public string animSeq;
    public bool played;
    public AudioClip[] noises;
    public GameObject fadeOut;
    /// <summary>
    /// Time at which the current clip ends and the scene advances by itself.
    /// </summary>
    public float timeForward;

    public introScene()
    {
        looping = true;
    }

    public virtual void Start()
    {
        animation.Play("part1");
        animation.Rewind();
        timeForward = Time.time + animation["part1"].length;
    }

    public virtual void Update()
    {
        // Clicks only count while progress is at most 7, so they stop once the sequence has jumped
        // to 8.
        if (Input.GetKey(KeyCode.Mouse0) && !(Time.time <= timeOut) && progress <= 7)
        {
            timeOut = Time.time + 2;
            played = false;
            // StartCoroutine runs MoveOn up to its first yield right away. Its progress checks
            // therefore see the value from before the increment below.
            StartCoroutine(MoveOn());
            progress++;
        }
        // Once the "part6" step has been reached, progress jumps straight to 8. The next advance
        // then runs MoveOn's level-exit branch.
        if (progress == 6)
        {
            progress = 8;
        }
        if (!(Time.time <= timeForward))
        {
            // Parks the timer far ahead so it cannot fire again before MoveOn sets the real end
            // time at its close.
            timeForward = 9999;
            played = false;
            StartCoroutine(MoveOn());
            progress++;
        }
    }

    public virtual IEnumerator NextLev()
    {
        Instantiate(fadeOut, new Vector3(0.500000f, 0.500000f, 5), Quaternion.Euler(0, 0, 0));
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Act1_castlegarden");
    }

    public virtual IEnumerator MoveOn()
    {
        if (progress == 0)
        {
            animSeq = "part1";
        }
        if (progress == 1)
        {
            audio.PlayOneShot(noises[0]);
            animSeq = "part2";
        }
        if (progress == 2)
        {
            animSeq = "part3";
            audio.PlayOneShot(noises[1]);
        }
        if (progress == 3)
        {
            animSeq = "part4";
        }
        if (progress == 4)
        {
            audio.PlayOneShot(noises[0]);
            animSeq = "part5";
        }
        if (progress == 5)
        {
            animSeq = "part6";
        }
        if (!played)
        {
            animation.Play(animSeq);
            played = true;
        }
        // Delayed sounds, timed to land part-way into "part6" and "part4".
        if (progress == 5)
        {
            yield return new WaitForSeconds(0.300000f);
            audio.PlayOneShot(noises[2]);
        }
        if (progress == 3)
        {
            yield return new WaitForSeconds(0.400000f);
            audio.PlayOneShot(noises[1]);
        }
        // Final step: waits 3 s and then starts NextLev, which spawns the fade object and loads
        // the garden level 2 s later.
        if (progress == 8)
        {
            yield return new WaitForSeconds(3);
            StartCoroutine(NextLev());
        }
        timeForward = Time.time + animation[animSeq].length;
    }

    public virtual void Main()
    {
    }
}
