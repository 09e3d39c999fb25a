using UnityEngine;

public class CopyShader : MonoBehaviour {
	
	public GameObject matchThis;
	
	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update ()  {
		if (matchThis == null){
			Destroy(gameObject);
		}
		else{
			if(matchThis.renderer.material.color.a != renderer.material.color.a){
				var transparency = matchThis.renderer.material.color.a;
				var newColor = (renderer.material.color);
				newColor.a = transparency;
				renderer.material.color = newColor;
			}
		}
	}
}
