/*
 * Keeps this character idling until the objectives reach progress 4. It then spawns a speech
 * object at its own position and removes itself.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class mrsKrogbehavior : MonoBehaviour
{
    public level00vars lev;
    public Objectives objText;
    public GameObject mySpeech;

    public mrsKrogbehavior()
    {
    }

    public virtual void Start()
    {
        GameObject objectiveText = GameObject.Find("ObjectiveText");
        objText = (Objectives) objectiveText.GetComponent(typeof (Objectives));
        GameObject castleGarden = GameObject.Find("Level00_CastleGarden");
        lev = (level00vars) castleGarden.GetComponent(typeof (level00vars));
    }

    public virtual void Update()
    {
        // Falls back to "idle" whenever none of its three clips is playing, so the character never
        // stands unanimated.
        if (!animation.IsPlaying("idle") && !animation.IsPlaying("sniff") && !animation.IsPlaying("hop"))
        {
            animation.Play("idle");
        }
        // Destroying the object right after spawning the speech keeps this from firing again on
        // later frames.
        if (objText.progress == 4)
        {
            Instantiate(mySpeech, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
