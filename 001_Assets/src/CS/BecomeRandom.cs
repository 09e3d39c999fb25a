using UnityEngine;

public class BecomeRandom : MonoBehaviour {
 public GameObject[] randomPeices;

 public int randomSelection;
 void Start()
{
 // Integer Random.Range excludes the upper bound, so any array index can be picked.
 randomSelection = Random.Range ( 0, randomPeices.Length );
 Instantiate(randomPeices[randomSelection], transform.position, transform.rotation );
 // Removing this object leaves only the spawned copy in its place.
 Destroy(gameObject);
}
}
