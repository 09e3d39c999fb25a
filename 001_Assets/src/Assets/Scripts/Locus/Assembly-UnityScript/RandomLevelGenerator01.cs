using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class RandomLevelGenerator01 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] oneByOne;

    public UnityEngine.GameObject[] oneByTwo;

    public UnityEngine.GameObject[] oneByThree;

    public UnityEngine.GameObject[] oneByFour;

    public UnityEngine.GameObject[] oneByFive;

    public UnityEngine.GameObject[] twoByOne;

    public UnityEngine.GameObject[] twoByTwo;

    public UnityEngine.GameObject[] twoByThree;

    public UnityEngine.GameObject[] twoByFour;

    public UnityEngine.GameObject[] twoByFive;

    public RandomLevelGenerator01()
    {
    }

    public virtual void Start()
    {
        LoadNew();
    }

    public virtual void LoadNew()
    {
        UnityEngine.GameObject level1X1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)oneByOne[UnityEngine.Random.Range(0, ((System.Array)oneByOne).Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level1X2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)oneByTwo[UnityEngine.Random.Range(0, ((System.Array)oneByTwo).Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level1X3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)oneByThree[UnityEngine.Random.Range(0, ((System.Array)oneByThree).Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level1X4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)oneByFour[UnityEngine.Random.Range(0, ((System.Array)oneByFour).Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level1X5 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)oneByFive[UnityEngine.Random.Range(0, ((System.Array)oneByFive).Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level22X1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)twoByOne[UnityEngine.Random.Range(0, ((System.Array)twoByOne).Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level22X2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)twoByTwo[UnityEngine.Random.Range(0, ((System.Array)twoByTwo).Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level22X3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)twoByThree[UnityEngine.Random.Range(0, ((System.Array)twoByThree).Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level22X4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)twoByFour[UnityEngine.Random.Range(0, ((System.Array)twoByFour).Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level22X5 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)twoByFive[UnityEngine.Random.Range(0, ((System.Array)twoByFive).Length)], transform.position, transform.rotation);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
