/*
 * Trigger zone that gives a Player-tagged object inside it a corruptionDoT component, starting 0.7
 * seconds after the zone's Start.
 */
using UnityEngine;

[System.Serializable]
public class corruptionAoE : MonoBehaviour
{
	public object corruptionDoT;
	public float startTime;
	
	
	public void Start ()
	{
		startTime = Time.time;
		corruptionDoT = Resources.Load ("Debuffs/corruptionDoT");
	}
	
	public void Update () {}
	
	public void OnTriggerStay (Collider other)
	{
		if( other.gameObject.tag == "Player" ) {
			if( Time.time > startTime + 0.7f ) {
				// Skipping when one already exists keeps the debuff from stacking.
				if( other.gameObject.GetComponent("corruptionDoT") == null )
				{
					other.gameObject.AddComponent("corruptionDoT");
				}
			}
		}
	}
}
