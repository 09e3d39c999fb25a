/*
 * Animates a shield effect: it scales toward 1.5 by 2 by 1.5 and spins, while its material fades
 * in to full brightness and then eases out until the object destroys itself.
 */
using UnityEngine;

public class mazorShield : MonoBehaviour {
	public bool reachedBrightestPoint;
	public Material tempMaterial;
	public float tempCol;

	// Use this for initialization
	void Start () {
		tempCol=0.07f;
	}
	
	// Update is called once per frame
	void Update () {
		tempMaterial = renderer.material;
		tempCol=renderer.material.color.a;
		transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(1.5f,2f,1.5f),Time.deltaTime*4);
		transform.RotateAround(Vector3.up, Time.deltaTime);
		if (reachedBrightestPoint==false){
			Grow ();
		}
		if (reachedBrightestPoint==true){
			Shrink();
		}
		tempMaterial.color = new Color(tempCol,tempCol,tempCol,tempCol);
		renderer.material=tempMaterial;
	}

	void Grow(){
		tempCol+=1.0f*Time.deltaTime;
		if (tempCol>0.999999f){
			reachedBrightestPoint=true;
		}
	}

	void Shrink(){
		// Eases by a share of the remaining value: from 1.0 it drops below 0.05 in about 1.5
		// seconds.
		tempCol = Mathf.Lerp(tempCol,0,Time.deltaTime*2);
		if (tempCol<0.05f){
			Destroy(gameObject);
		}
	}
}
