/*
 * A Unity component with empty constructor, Start, Update and Main bodies; subclasses may override
 * these virtual methods to add behaviour.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class questionMarkjump : MonoBehaviour
{
    public questionMarkjump()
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
