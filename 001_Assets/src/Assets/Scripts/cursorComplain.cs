using UnityEngine;

public class cursorComplain : MonoBehaviour {
	public GameObject[] complaint;

    public virtual void Start()
	{
		var num = default(int);
		num = Random.Range(0,complaint.Length);
		Instantiate(complaint[num]);
		Destroy(gameObject);
	}

    public virtual void Update()
	{
	}
}
