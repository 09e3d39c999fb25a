/*
 * Turns this level's state into objective progress on the shared Objectives component found on
 * "ObjectiveText".
 */
using System;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class level00vars : MonoBehaviour
{
    public bool locoInMouth;
    public int dropCount;
    public Objectives objText;

    public level00vars()
    {
    }

    public virtual void Start()
    {
        GameObject objectiveText = GameObject.Find("ObjectiveText");
        objText = (Objectives) objectiveText.GetComponent(typeof (Objectives));
    }

    public virtual void Update()
    {
        // Holding the loco in the mouth moves progress from 0 to 1.
        if (locoInMouth == true && objText.progress == 0)
        {
            objText.progress = 1;
        }
        // While progress is 1 or 2 it tracks drops. For example, dropCount 1 gives 2, and
        // dropCount 2 gives 3, which leaves this range and stops updating.
        if (objText.progress < 3 && objText.progress > 0)
        {
            objText.progress = dropCount + 1;
        }
    }

    public virtual void Main()
    {
    }
}
