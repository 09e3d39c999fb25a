using UnityEngine;

[System.Serializable]
public class spawnViyor : MonoBehaviour {

	public GameObject viyorRunIn;
	public GameObject viyorPos;
	
	// Use this for initialization
	public virtual void Start () {
		viyorPos = GameObject.Find("viyor_position");
		Instantiate(viyorRunIn, viyorPos.transform.position, Quaternion.Euler(0, 240, 0));
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void Main () {
	}
}
