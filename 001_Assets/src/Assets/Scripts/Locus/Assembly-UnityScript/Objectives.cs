/*
 * Holds objective data as public fields: a list of objective strings, a progress value, an image
 * size and an array flag, with no logic of its own.
 */
using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class Objectives : UnityEngine.MonoBehaviour
{
    public int ImageSize;

    public string[] objectiveList;

    public int progress;

    public bool useArray;

    public Objectives()
    {
    }

    public virtual void Main()
    {
    }
}
