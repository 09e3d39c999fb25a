using UnityEngine;

public class tripWire : MonoBehaviour
{

	public GameObject tutorialDialog;
	
	// Use this for initialization
	public virtual void Start ()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			Instantiate(tutorialDialog);
			Destroy(this.gameObject);
		}
	}
}
