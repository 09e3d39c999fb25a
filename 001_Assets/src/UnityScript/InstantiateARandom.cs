/*
 * Replaces itself with one random prefab from gameobjSelection at its own position and rotation;
 * blarg keeps the index, whose int range excludes Length.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
[Serializable]
public class InstantiateARandom : MonoBehaviour
{
	public GameObject[] gameobjSelection;
	public int blarg;
	public virtual void Start()
	{
		blarg = Random.Range(0, gameobjSelection.Length);
		Instantiate(gameobjSelection[blarg], transform.position, transform.rotation);
		Destroy(gameObject);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
