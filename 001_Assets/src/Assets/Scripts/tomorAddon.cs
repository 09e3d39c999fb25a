/*
 * ChangeDialog advances state, resets the sibling clickInteract to state 0 and hands it
 * dialogs[state]. Because state starts at 0, the first call uses dialogs[1], and dialogs must hold
 * state+1 entries.
 */
using UnityEngine;

[System.Serializable]
public class tomorAddon : MonoBehaviour {

	public int state = 0;
	public GameObject[] dialogs;
	public clickInteract interaction;
	
	// Use this for initialization
	public virtual void Start () {
		interaction = GetComponent(typeof(clickInteract)) as clickInteract;
	}
	
	public virtual void ChangeDialog () {
		state += 1;
		interaction.state = 0;
		interaction.myDialog1 = dialogs[state];
	}
	
	public virtual void Main () {
	}
}
