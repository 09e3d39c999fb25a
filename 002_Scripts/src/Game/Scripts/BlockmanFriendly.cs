/*
 * Makes a character switch at random between idle and melee attack: every few seconds rotateAmount
 * is rerolled, and while it is at least 2 the attack plays and the value drains.
 */
using UnityEngine;

public class BlockmanFriendly : MonoBehaviour {
	public bool rotateAtRandom;
	Quaternion newRotation;
	public float rotateAmount;
	float changeDir=10;
	public float  waitTime=10;

	
	// Use this for initialization
	void Start () {
		changeDir=Random.Range(2,10);
		
	}
	
	// Update is called once per frame
	void Update () {
		if (animation.IsPlaying("idle")!=true && rotateAmount<2){
			animation.Play("idle");
		}
		if (animation.IsPlaying("attackmelee")!=true && rotateAmount>2){
			animation.Play("attackmelee");
		}
		if (Time.time>changeDir){
			changeDir=Time.time+Random.Range(2,waitTime);
			rotateAmount=Random.Range(0,100);
		}
		if (rotateAmount>=2){
			if (rotateAtRandom){
				transform.RotateAround(Vector3.up,Time.deltaTime);
			}
			// At 20 per second, a roll of 99 attacks for about 4.9 seconds.
			rotateAmount-=Time.deltaTime*20;
		}
	}
}
