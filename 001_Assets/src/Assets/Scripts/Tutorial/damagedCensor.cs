/*
 * Plays idle until the dashing player touches it, then destroys the linked dialog object, spawns
 * deathFX at its pose and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class damagedCensor : MonoBehaviour
{
	
	public bool idling = true;
	public GameObject deathFX;
	public GameObject dialog;
	
	public void Start () {}
	
	public void Update ()
	{
		if( idling == true && !(animation.IsPlaying("idle")) )
			animation.Play ("idle");
	}
	
	public void OnCollisionStay (Collision other)
	{
		if( other.gameObject.tag == "Player" && ClickToMove.Dashing == true )
		{
			idling = false;
			Destroy(dialog);
			Instantiate(deathFX, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
