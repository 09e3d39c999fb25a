/*
 * Builds a level from random pieces: Start calls LoadNew, which instantiates one randomly chosen
 * prefab from each of the ten arrays. Every piece is placed at this generator's position and
 * rotation. The int Random.Range excludes its maximum, so the chosen index runs from 0 to Length
 * minus 1. An empty array leaves no valid index, so indexing it fails. The new objects are held
 * only in locals, so this class keeps no reference to them afterwards.
 */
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

    /// <summary>
    /// Each call adds another full set of ten pieces on top of any placed before. None are removed
    /// first.
    /// </summary>
    public virtual void LoadNew()
    {
        // For example, with three prefabs in oneByOne, Random.Range(0, 3) returns 0, 1 or 2.
        UnityEngine.GameObject level1X1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(oneByOne[UnityEngine.Random.Range(0, oneByOne.Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level1X2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(oneByTwo[UnityEngine.Random.Range(0, oneByTwo.Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level1X3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(oneByThree[UnityEngine.Random.Range(0, oneByThree.Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level1X4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(oneByFour[UnityEngine.Random.Range(0, oneByFour.Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level1X5 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(oneByFive[UnityEngine.Random.Range(0, oneByFive.Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level2X1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(twoByOne[UnityEngine.Random.Range(0, twoByOne.Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level2X2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(twoByTwo[UnityEngine.Random.Range(0, twoByTwo.Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level2X3 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(twoByThree[UnityEngine.Random.Range(0, twoByThree.Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level2X4 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(twoByFour[UnityEngine.Random.Range(0, twoByFour.Length)], transform.position, transform.rotation);
        UnityEngine.GameObject level2X5 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(twoByFive[UnityEngine.Random.Range(0, twoByFive.Length)], transform.position, transform.rotation);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
