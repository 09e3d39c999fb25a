/*
 * Acts as a one-shot spawn point: on Start it loads an enemy prefab from Resources, instantiates
 * it at this object's position and rotation, then destroys this spawner. The soldier flag picks
 * the soldier or worker prefab family, and spawn picks the colour within it.
 */
using UnityEngine;

[System.Serializable]
public class factoryLocomanWorker : MonoBehaviour
{
	
	private GameObject spawnThis;
	/// <summary>
	/// Matched case-sensitively against "green", "red" and "blue"; any other value spawns nothing,
	/// but the spawner is still destroyed.
	/// </summary>
	public string spawn = "green";
	
	public bool soldier = true;
	
	
	public void Start ()
	{
		if( soldier == true )
		{
			switch( spawn ) {
				case "green":
					spawnThis = Resources.Load ("Enemies/LocomenSoldierGreen", typeof(GameObject)) as GameObject;
					Instantiate(spawnThis, transform.position, transform.rotation);
					break;
				case "red":
					spawnThis = Resources.Load ("Enemies/LocomenSoldierRed", typeof(GameObject)) as GameObject;
					Instantiate(spawnThis, transform.position, transform.rotation);
					break;
				case "blue":
					spawnThis = Resources.Load ("Enemies/LocomenSoldierBlue", typeof(GameObject)) as GameObject;
					Instantiate(spawnThis, transform.position, transform.rotation);
					break;
			}
		}
		
		if( soldier == false )
		{
			switch( spawn )
			{
				case "green":
					spawnThis = Resources.Load ("Enemies/LocomenWorkerGreen", typeof(GameObject)) as GameObject;
					Instantiate(spawnThis, transform.position, transform.rotation);
					break;
				case "red":
					spawnThis = Resources.Load ("Enemies/LocomenWorkerRed", typeof(GameObject)) as GameObject;
					Instantiate(spawnThis, transform.position, transform.rotation);
					break;
				case "blue":
					spawnThis = Resources.Load ("Enemies/LocomenWorkerBlue", typeof(GameObject)) as GameObject;
					Instantiate(spawnThis, transform.position, transform.rotation);
					break;
			}
		}
		
		// Runs whichever branch was taken, so the marker never outlives its first Start.
		Destroy(gameObject);
	}
	
	public void Update () {}
}
