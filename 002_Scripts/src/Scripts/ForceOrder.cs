/*
 * Each frame sorts the player's position into a zone name in whereIsHe: past z 26, x splits the
 * area into three positions, below z 26 is the foyer, and past z 123 is the lower level.
 */
using UnityEngine;

public class ForceOrder : MonoBehaviour {
	public int numSpawned;
	public GameObject player;
	public string whereIsHe;
	public GameObject placeFirst;
	public GameObject placeSecond;
	public GameObject placeThird;
	public Transform position1;
	public Transform position2;
	public Transform position3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (player.transform.position.z>26){
			if (player.transform.position.x <-13 && whereIsHe!="position1"){
				whereIsHe="position1";
			}
			if (player.transform.position.x >-13){
				if (player.transform.position.x <11 && whereIsHe!="position2"){
				whereIsHe="position2";
				}	
			}
			if (player.transform.position.x >12 && whereIsHe!="position3"){
				whereIsHe="position3";
			}
		}
		if (player.transform.position.z<26 && whereIsHe!="foyer"){
				whereIsHe="foyer";
		}
		// Checked last, so it overrides any position name set above in the same frame.
		if (player.transform.position.z>123 && whereIsHe!="lowerLevel"){
			whereIsHe="lowerLevel";
		}
	}
}
