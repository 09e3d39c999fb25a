/*
 * Spawns one random prefab from oneByOne and one from twoByOne at this object's position and
 * rotation when the scene starts, then dims the assigned light for scene build indices 12, 13 and
 * 14. LoadSecond and LoadThird repeat the same pick-one-from-each pattern with the other array
 * pairs.
 */
using UnityEngine;

public class ThreebGenerator : MonoBehaviour
{

public GameObject[] oneByOne;
public GameObject[] oneByTwo;
public GameObject[] oneByThree;
public GameObject[] twoByOne;
public GameObject[] twoByTwo;
public GameObject[] twoByThree;
public Light dirLight;
// Use this for initialization
	public virtual void Start ()
	{LoadFirst (); 
		if(Application.loadedLevel == 12) dirLight.intensity = 0.6f;
		if(Application.loadedLevel == 13) dirLight.intensity = 0.45f;
		if(Application.loadedLevel == 14) dirLight.intensity = 0.35f;
		
	}
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so an array of length 3 yields index 0, 1
	/// or 2; each array needs at least one element, since Range(0, 0) returns 0.
	/// </summary>
	public virtual void LoadFirst ()
	{ GameObject level1X1 = (GameObject)Instantiate(oneByOne[UnityEngine.Random.Range (0, (oneByOne).Length)], transform.position, transform.rotation); GameObject level2X1 = (GameObject)Instantiate(twoByOne[UnityEngine.Random.Range (0, (twoByOne).Length)], transform.position, transform.rotation);
	}
	public virtual void LoadSecond ()
	{ GameObject level1X2 = (GameObject)Instantiate(oneByTwo[UnityEngine.Random.Range (0, (oneByTwo).Length)], transform.position, transform.rotation); GameObject level2X2 = (GameObject)Instantiate(twoByTwo[UnityEngine.Random.Range (0, (twoByTwo).Length)], transform.position, transform.rotation);
	}
	public virtual void LoadThird ()
	{ GameObject level1X3 = (GameObject)Instantiate(oneByThree[UnityEngine.Random.Range (0, (oneByThree).Length)], transform.position, transform.rotation); GameObject level2X3 = (GameObject)Instantiate(twoByThree[UnityEngine.Random.Range (0, (twoByThree).Length)], transform.position, transform.rotation);
	}
	// Update is called once per frame
	public virtual void Update ()
	{
	}
}
