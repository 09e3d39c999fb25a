using UnityEngine;

[System.Serializable]
public class ChanceOfExisting : MonoBehaviour
{
	public int theChance;

	public virtual void Start()
	{
		// Integer Random.Range excludes the upper bound, so 0, 1 or 2 gives a one-in-three chance
		// of destruction.
		theChance = Random.Range(0, 3);
		if (theChance == 1)
			Destroy(gameObject);
	}

	public virtual void Update()
	{
	}

	public void Main()
	{
	}
}
