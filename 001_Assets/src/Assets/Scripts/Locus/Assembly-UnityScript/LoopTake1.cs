/*
 * Keeps the "Take 001" animation clip running by checking it every frame in Update and restarting
 * it whenever it has stopped.
 */
using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class LoopTake1 : UnityEngine.MonoBehaviour
{
    public LoopTake1()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        bool isPlaying = animation.IsPlaying("Take 001");
        if (!isPlaying)
            animation.Play("Take 001");
    }

    public virtual void Main()
    {
    }
}
