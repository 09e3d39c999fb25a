using UnityEngine;

public class trip6 : MonoBehaviour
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
			tutorialDialog.GetComponent<Level02script2>().StartCoroutine(tutorialDialog.GetComponent<Level02script2>().tipEight());
			Destroy(this.gameObject);
		}
	}
}
