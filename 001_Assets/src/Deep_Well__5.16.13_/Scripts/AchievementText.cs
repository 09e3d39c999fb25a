/*
 * A component whose Start and Main methods do nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AchievementText : MonoBehaviour {
	
	public void Start () {
	
	}
	
	public void Main () {
	
	}
}
