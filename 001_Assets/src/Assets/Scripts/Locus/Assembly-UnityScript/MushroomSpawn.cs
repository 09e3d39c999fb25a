/*
 * Spawns a mushroomToSpawn copy near this object while the player stays in its trigger, at most
 * once per interval of a little over five seconds. Each copy is placed at a random whole-unit
 * offset from -10 to 9 on x and z, because the int Random.Range excludes its maximum.
 */
using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class MushroomSpawn : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject mushroomToSpawn;
    
    public int spawnTime;

    public MushroomSpawn()
    {
    }

    public virtual void Start()
    {
        // Counting starts at Start, so the first spawn cannot come earlier.
        spawnTime = UnityEngine.Mathf.FloorToInt(UnityEngine.Time.time);
    }

    public virtual void OnTriggerStay(UnityEngine.Collider whoDat)
    {
        if (whoDat.gameObject.tag == "Player")
            if (!(UnityEngine.Time.time - spawnTime <= 5))
            {
                UnityEngine.Object.Instantiate(mushroomToSpawn, new UnityEngine.Vector3(transform.position.x + UnityEngine.Random.Range(- 10, 10), transform.position.y, transform.position.z + UnityEngine.Random.Range(- 10, 10)), transform.rotation);
                spawnTime = UnityEngine.Mathf.FloorToInt(UnityEngine.Time.time);
            }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
