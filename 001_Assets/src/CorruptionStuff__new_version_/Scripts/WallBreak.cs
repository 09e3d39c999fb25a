/*
 * Destroys the wall when a "Player"-tagged object touches it while ClickToMove.Dashing is set,
 * first spawning brokenFX one unit in front of and above the player. Both collision callbacks
 * start ShouldIBreak, which waits 0.1 seconds before destroying.
 */
using UnityEngine;

[System.Serializable]
public class WallBreak : MonoBehaviour {
	public GameObject brokenFX;
	public GameObject playerPos;
	
	public void Start () {
		playerPos = GameObject.FindGameObjectWithTag("Player");
	}
	
	public void Update () {
	
	}
	
	public void OnCollisionEnter (Collision other) {
		StartCoroutine(ShouldIBreak(other));
	}
	
	public void OnCollisionStay (Collision other) {
		StartCoroutine(ShouldIBreak(other));
	}
	
	public System.Collections.IEnumerator ShouldIBreak (Collision other) {
		if (((other.gameObject.tag == "Player") && (ClickToMove.Dashing == true))) {
			Instantiate(brokenFX, ((playerPos.transform.position + playerPos.transform.forward) + playerPos.transform.up), playerPos.transform.rotation);
			yield return new WaitForSeconds(0.1f);
			Destroy(gameObject);
		}
	}
	
	public void Main () {
	
	}
}
