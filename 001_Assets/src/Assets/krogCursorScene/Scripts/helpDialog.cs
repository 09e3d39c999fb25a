/*
 * Hides its GUI texture for 10 seconds, then shows myScript[0], [1] and [2] for 1.5 seconds each
 * before hiding it and destroying its GameObject; myScript needs at least three textures.
 */
using UnityEngine;
using System.Collections;

public class helpDialog : MonoBehaviour
{

	public Texture2D[] myScript;
	
// Use this for initialization
	public virtual IEnumerator Start ()
	{ guiTexture.enabled = false; yield return new WaitForSeconds (10); guiTexture.enabled = true; guiTexture.texture = myScript[0]; yield return new WaitForSeconds (1.5f); guiTexture.texture = myScript[1]; yield return new WaitForSeconds (1.5f); guiTexture.texture = myScript[2]; yield return new WaitForSeconds (1.5f); guiTexture.enabled = false; Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
}
