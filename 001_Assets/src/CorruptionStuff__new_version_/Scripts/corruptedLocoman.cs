/*
 * Watches the sibling LocomenBasic and, once its state is "dying", spawns the corruptionAoEtrap
 * prefab from Resources one unit above this object. It then removes only this component, so the
 * spawn happens once.
 */
using UnityEngine;

[System.Serializable]
public class corruptedLocoman : MonoBehaviour {
	public LocomenBasic LocomenBasic;
	public int health;
	public GameObject AOE;
	
	public void Start () {
		AOE = Resources.Load("Debuffs/corruptionAoEtrap") as GameObject;
		this.LocomenBasic = (gameObject.GetComponent("LocomenBasic") as LocomenBasic);
		health = this.LocomenBasic.locoHealth;
	}
	
	public void Update () {
		if ((this.LocomenBasic.state == "dying")) {
			Instantiate(AOE, new Vector3((transform.position.x + 0), (transform.position.y + 1), (transform.position.z + 0)), Quaternion.identity);
			Destroy((gameObject.GetComponent(typeof(corruptedLocoman)) as corruptedLocoman));
		}
	}
	
	public void Main () {
	
	}
}
