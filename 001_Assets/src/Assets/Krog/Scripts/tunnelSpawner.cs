/*
 * Spawns locoFood at this hidden marker at repeating intervals while the player is inside its
 * trigger. The timing is chosen randomly on each entry. Spawning is skipped while the level's
 * locoInMouth flag is set.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class tunnelSpawner : MonoBehaviour
{
    public float spawnTimer;
    public GameObject locoFood;
    public level00vars lev;

    public tunnelSpawner()
    {
    }

    public virtual void Start()
    {
        // The renderer is hidden, so the spawner itself is invisible in play.
        renderer.enabled = false;
        GameObject castleGarden = GameObject.Find("Level00_CastleGarden");
        lev = (level00vars) castleGarden.GetComponent(typeof (level00vars));
    }

    public virtual void Update()
    {
        if (!(Time.time < spawnTimer))
        {
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The integer overload of Random.Range gives 1 to 5. With 4, the first spawn comes
            // after 2 s and later ones every 8 s.
            spawnTimer = Random.Range(1, 6);
            InvokeRepeating("spawnLoco", spawnTimer/2, spawnTimer*2);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Cancels every pending Invoke on this behaviour, stopping the spawn repeats until the
            // player enters again.
            CancelInvoke();
        }
    }

    public virtual void spawnLoco()
    {
        if (!lev.locoInMouth)
        {
            Instantiate(locoFood, transform.position, transform.rotation);
        }
    }

    public virtual void Main()
    {
    }
}
