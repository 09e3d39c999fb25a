/*
 * Every 5 to 10 seconds picks a random index into targets that differs from the previous pick.
 */
using UnityEngine;

public class DKFight : MonoBehaviour {
	public Transform[] targets;
	int target=0;
	int lastTarget = 0;
	public string state="idle";
	float timeOnTarget=5;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time>timeOnTarget){
			PickTarget();
		}
	}

	void PickTarget(){
		timeOnTarget = Time.time + Random.Range (5.0f, 10.0f);
		target = Random.Range (0, targets.Length);
		// Rerolls until the index changes; lastTarget starts at 0, so the first pick is never 0.
		while (lastTarget == target){
			target = Random.Range (0, targets.Length);
		}
		lastTarget = target;

	}
}
