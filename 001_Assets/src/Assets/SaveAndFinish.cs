/*
 * When the player touches this object, records the level's enemy and container ratios and the next
 * build index in PlayerPrefs, then switches to the "Loader" scene.
 */
using UnityEngine;

public class SaveAndFinish : MonoBehaviour {

    public int nextLevel;
    public ClickToMove player;

    void OnCollisionEnter(Collision who) {
    if(who.gameObject.tag == "Player"){
    // Disabled first so that a repeated contact cannot save and load twice.
    collider.enabled = false;
    player = who.gameObject.GetComponent<ClickToMove>();
    nextLevel = Application.loadedLevel+1;
    
    //Save Game
    	float newEnemyPer;
    	newEnemyPer = (float)player.trackEnemy / player.trackEnemyTotal;
    	PlayerPrefs.SetFloat("enemyPercent", newEnemyPer);
   

   		float newContPer;
   		newContPer = (float)player.trackContainers / player.trackContainersTotal;
   		PlayerPrefs.SetFloat("containerPercent", newContPer);
   

  	PlayerPrefs.SetInt("currentLevel", nextLevel);
  	
  	Application.LoadLevel("Loader");
  	
  	
    }
    }
}
