/*
 * When the Player collides with this object, activates the speech object, enables its speechAddon
 * and speechDialog components, then destroys itself so it fires once.
 */
using UnityEngine;

public class level3_beginSpeech : MonoBehaviour
{

	public GameObject speech;
// Use this for initialization
	public virtual void Start ()
	{
	
	}	
	
	public virtual void OnCollisionEnter (Collision who)
	{ if (who.gameObject.tag == "Player") { 
		speech.active = true;
		(speech.GetComponent(typeof(speechAddon)) as Behaviour).enabled = true;
		(speech.GetComponent(typeof(speechDialog)) as Behaviour).enabled = true; 
		Destroy(this.gameObject);
		}
	}
}
