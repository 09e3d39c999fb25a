using UnityEngine;

public class slowAnimation : MonoBehaviour {

    public float percentageOfNormalSpeed;

    // Use this for initialization
    void Start () {
        Time.timeScale = percentageOfNormalSpeed;
    }
	
    // Update is called once per frame
    void Update () {

    }
}
