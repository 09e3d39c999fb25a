/*
 * A Unity component whose constructor, Start, Update and Main have empty bodies, so attaching it
 * to an object changes nothing.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class objectiveUpdater : MonoBehaviour
{
    public objectiveUpdater()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
