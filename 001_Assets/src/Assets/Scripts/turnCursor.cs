/*
 * Ends the cursor encounter. On start, it plays the cursor's second turnaround and after one
 * second puts the cursor back in "casting" with bothered = 1, so touching it no longer spawns
 * speech. After another second it starts clearPath.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class turnCursor : MonoBehaviour
{
    public GameObject cursor;
    public cursorBehavior cursorScript;
    
    public virtual IEnumerator Start()
    {
        this.cursor = GameObject.Find("Cursor");
        this.cursorScript = this.cursor.GetComponent<cursorBehavior>();
        this.cursor.animation.Play("turnaround2");
        yield return new WaitForSeconds(1);
        this.cursorScript.cursorState = "casting";
        this.cursorScript.bothered = 1;
        yield return new WaitForSeconds(1);
        // Starting the coroutine on cursorScript ties its lifetime to the cursor object rather
        // than to this one.
        this.cursorScript.StartCoroutine(this.cursorScript.clearPath());
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
