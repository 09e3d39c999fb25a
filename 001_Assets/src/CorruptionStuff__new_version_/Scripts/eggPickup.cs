/*
 * Destroys its own game object as soon as Start runs, so none of these fields ever take effect.
 */
using UnityEngine;

[System.Serializable]
public class eggPickup : MonoBehaviour {
	public GameObject eggFX;
	public bool raise;
	public ClickToMove krog;
	public GameObject theCamera;
	public Transform oldTarget;
	public Vector3 raiseTarget;
	public AudioClip eggSound;
	public GameObject target;
	
	public void Start () {
		Destroy(gameObject);
	}
	
	public void Main () {
	
	}
}
