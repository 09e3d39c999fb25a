/*
 * Spawns one random prefab from complaint, then destroys its own object.
 */
using UnityEngine;

public class cursorComplain : MonoBehaviour {
	public GameObject[] complaint;

    public virtual void Start()
	{
		Instantiate(complaint[Random.Range(0,complaint.Length)]);
		Destroy(gameObject);
	}

    public virtual void Update()
	{
	}
}
