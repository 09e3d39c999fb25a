/*
 * Runs a pool the player can drink from and ties its state to the player's ClickToMove component.
 * Half a second after Start the pool adds itself to numberOfPools. While the player stands in its
 * trigger it hatches plants at random around itself until its seeds run out. When the player's
 * poolDrank flag is set during spawning, the pool counts one drink in drankPools, hides itself,
 * and frees the player. It reappears 120 seconds later. Collider contact also sets the
 * ActionButton's inPool flag while the pool is visible.
 */
using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class LocusPool : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject krogA;
    
    public ActionButton krogact;

    public UnityEngine.GameObject hatchPlant;

    /// <summary>
    /// Game time of the last hatch, floored to whole seconds.
    /// </summary>
    public int hatchTime;

    public bool activeSpawning;

    /// <summary>
    /// Seconds to wait before the next hatch. The int Random.Range excludes its maximum, so with
    /// the defaults it falls between 1 and 9.
    /// </summary>
    public int hatchSpeed;

    public bool drinking;

    public int hatchSpeedmin;

    public int hatchSpeedmax;

    /// <summary>
    /// Half-width of the square around the pool where plants are placed.
    /// </summary>
    public int hatchRange;

    public UnityEngine.GameObject target;

    public ClickToMove krog;

    /// <summary>
    /// Game time when a hidden pool comes back. While the renderer is visible, it is not consulted.
    /// </summary>
    public float respawnTime;

    public int seeds;

    public LocusPool()
    {
        this.hatchSpeedmin = 1;
        this.hatchSpeedmax = 10;
        this.hatchRange = 4;
        this.seeds = 10;
    }

    public virtual void Start()
    {
        // The int range excludes 8, so each pool starts with 3 to 7 seeds, replacing the 10 set in
        // the constructor.
        seeds = UnityEngine.Random.Range(3, 8);
        target = UnityEngine.GameObject.FindWithTag("Player");
        krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
        hatchSpeed = UnityEngine.Random.Range(this.hatchSpeedmin, this.hatchSpeedmax);
        hatchTime = UnityEngine.Mathf.FloorToInt(UnityEngine.Time.time);
        krogA = UnityEngine.GameObject.Find("ActionButton");
        krogact = (ActionButton)krogA.GetComponent(typeof(ActionButton));
        StartCoroutine_Auto(AddToPools());
    }

    /// <summary>
    /// Each pool adds exactly one, so numberOfPools ends up counting the pools that have started.
    /// </summary>
    public virtual IEnumerator AddToPools()
    {
        yield return new UnityEngine.WaitForSeconds(0.5f);
        krog.numberOfPools = krog.numberOfPools + 1;
    }

    public virtual void Update()
    {
        if (krog != null)
        {
            if (!(krog.Health > 0))
                activeSpawning = false;
            // Once the 120 seconds are up, the pool is made visible and touchable again and the
            // player's busy and no-move flags are cleared.
            if (UnityEngine.Time.time > respawnTime && !renderer.enabled)
            {
                collider.enabled = true;
                renderer.enabled = true;
                krog.dontMove = false;
                krog.krogBusy = false;
            }
            // poolDrank is set back to false first, so one drink request is consumed by one pool
            // on one frame.
            if (activeSpawning == true && krog.poolDrank == true && !drinking)
            {
                krog.poolDrank = false;
                drinking = true;
                renderer.enabled = false;
                krogact.inPool = false;
                activeSpawning = false;
                krog.krogBusy = false;
                krog.dontMove = false;
                // Capped, so drankPools never climbs past numberOfPools.
                if (krog.drankPools < krog.numberOfPools)
                    krog.drankPools = krog.drankPools + 1;
                drinking = false;
                respawnTime = UnityEngine.Time.time + 120;
            }
        }
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider whoTrigger)
    {
        // Entering a visible pool starts spawning and adds 2 seeds.
        if (whoTrigger.gameObject.tag == "Player" && renderer.enabled == true)
        {
            activeSpawning = true;
            seeds = seeds + 2;
        }
    }

    public virtual void OnTriggerStay(UnityEngine.Collider whoTrigger)
    {
        if (whoTrigger.gameObject.tag == "Player" && !(krog.Health <= 0) && renderer.enabled == true)
        {
            activeSpawning = true;
            if (activeSpawning == true && seeds > 0)
            {
                // For example, with hatchTime 10 and hatchSpeed 4, the next plant appears once
                // game time passes 14. Flooring hatchTime can make the real wait up to a second
                // shorter.
                if (UnityEngine.Time.time - hatchTime > hatchSpeed)
                {
                    // x and z are each picked within plus or minus hatchRange of the pool, and the
                    // pool's height is kept.
                    UnityEngine.Object.Instantiate(hatchPlant, new UnityEngine.Vector3(UnityEngine.Random.Range(transform.position.x - hatchRange, transform.position.x + hatchRange), transform.position.y, UnityEngine.Random.Range(transform.position.z - hatchRange, transform.position.z + hatchRange)), transform.rotation);
                    seeds--;
                    hatchSpeed = UnityEngine.Random.Range(this.hatchSpeedmin, this.hatchSpeedmax);
                    hatchTime = UnityEngine.Mathf.FloorToInt(UnityEngine.Time.time);
                }
            }
        }
    }

    /// <summary>
    /// Touching a visible pool tells the ActionButton that the player is in a pool.
    /// </summary>
    public virtual void OnCollisionStay(UnityEngine.Collision whoTrigger)
    {
        if (whoTrigger.gameObject.tag == "Player")
        {
            if (krog.poolDrank == true && !(krog.Health <= 0))
                activeSpawning = false;
            if (renderer.enabled == true)
                krogact.inPool = true;
        }
    }

    /// <summary>
    /// Leaving stops spawning and, like entering, adds 2 seeds.
    /// </summary>
    public virtual void OnTriggerExit(UnityEngine.Collider whoTrigger)
    {
        if (whoTrigger.gameObject.tag == "Player" && !(krog.Health <= 0))
        {
            activeSpawning = false;
            seeds = seeds + 2;
        }
    }

    public virtual void OnCollisionExit(UnityEngine.Collision whoTrigger)
    {
        if (whoTrigger.gameObject.tag == "Player" && !(krog.Health <= 0))
            krogact.inPool = false;
    }

    public virtual void Main()
    {
    }
}
