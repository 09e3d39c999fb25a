using UnityEngine;

[System.Serializable]
public class viyorRunIn : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if (this.transform.position.z < 25.9f) {
			float zPos = Mathf.Lerp (this.transform.position.z, 26 , Time.deltaTime * 3);
			Vector3 pos = transform.position;
			pos.z = zPos;
 			this.transform.position = pos;
		}
	}
	
	public virtual void Main () {
	}
}
