/*
 * Plays nap once; when it ends or alreadyAsleep is set, each frame switches the mesh to KrogGray2
 * and restarts nap2 whenever it stops.
 */
using UnityEngine;

public class krogSleep : MonoBehaviour {

	public Material KrogGray2;
	public GameObject KrogMesh;
	public bool alreadyAsleep;

void Start () {
    animation.Play("nap");
}


void Update () {

	if(!animation.IsPlaying("nap") || alreadyAsleep == true){
	
		if(KrogMesh.renderer.sharedMaterial != KrogGray2)
        	KrogMesh.renderer.sharedMaterial = KrogGray2;
	
        if(!animation.IsPlaying("nap2")) animation.Play("nap2");
       
	    }
    }

    
    
}
