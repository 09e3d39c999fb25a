using UnityEngine;
using System.Collections;

public class level3script2 : MonoBehaviour
{

	public Texture2D[] script;
	
	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		guiTexture.enabled = true;
		guiTexture.texture = script[0];
		yield return new WaitForSeconds (5);
		guiTexture.texture = script[1];
		yield return new WaitForSeconds(3);
		guiTexture.enabled = false;
	}

	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
}
