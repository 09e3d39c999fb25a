/*
 * Drives one piece of a hive set piece, and what it does depends on the GameObject's name:
 * "HiveBase", "HiveTeeth", "HiveTop", "particle-spawner" and "Sapling1" each take a different
 * branch of Update and BreakMe. Two static flags link the pieces. Breaking the sapling sets
 * vulnerable, which makes the teeth dehydrate and become breakable. Dashing into the base after
 * every pool is drunk sets knockedDown, which makes the top drop and the particle spawner replace
 * itself with particles. Update does nothing until isActive is set one second after Start, and
 * collisions with the player start BreakMe while collisions with enemies go to FriendlyFire.
 */
using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class LocusHive : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Set by Update once the player's drankPools reaches numberOfPools. This script never sets it
    /// back to false. BreakMe needs it before the base or the teeth can break.
    /// </summary>
    public bool waterDrained;

    /// <summary>
    /// Static, so every hive piece shares one value. The base sets it when flattened, DropTheTop
    /// sets it again when the top lands, and it tells the top and the particle spawner to act.
    /// </summary>
    [System.NonSerialized]
    public static bool knockedDown;

    public UnityEngine.GameObject target;

    public ClickToMove krog;

    public UnityEngine.Material crackedMat2;

    public UnityEngine.Material crackedMat1;

    public UnityEngine.Material regularMat;

    /// <summary>
    /// Stays false until one second after Start, so Update ignores the first second.
    /// </summary>
    public bool isActive;

    public UnityEngine.GameObject breakParticles;

    /// <summary>
    /// Set once the top has finished dropping or the sapling has broken. For the top it stops
    /// Update from starting DropTheTop again.
    /// </summary>
    public bool done;

    /// <summary>
    /// True only while DropTheTop is moving the top. During that time, player contact pushes the
    /// player away and enemy contact destroys the enemy. It also keeps Update from starting a
    /// second drop mid-fall.
    /// </summary>
    public bool dangerous;

    public UnityEngine.AudioClip hiveBreak;

    /// <summary>
    /// Static and shared, like knockedDown. Only a dashed-into sapling sets it to true.
    /// </summary>
    [System.NonSerialized]
    public static bool vulnerable;

    public UnityEngine.GameObject brokenSapling;

    /// <summary>
    /// Set on the first line of Dehydrate, so Update starts that coroutine only once.
    /// </summary>
    public bool steamed;

    public UnityEngine.GameObject steamEffect;

    public LocusHive()
    {
    }

    static LocusHive()
    {
    }

    public virtual IEnumerator Start()
    {
        // Static fields keep their values for the life of the program rather than the scene, so
        // both are cleared here.
        knockedDown = false;
        vulnerable = false;
        target = UnityEngine.GameObject.FindWithTag("Player");
        krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
        yield return new UnityEngine.WaitForSeconds(1);
        isActive = true;
    }

    /// <summary>
    /// Shrinks the teeth in three steps, 0.99 then 0.98 then 0.98, to about 0.951 of the start size
    /// over two seconds. It swaps to crackedMat1 and then crackedMat2, and the steam effect is
    /// spawned tipped -90 degrees on x.
    /// </summary>
    public virtual IEnumerator Dehydrate()
    {
        steamed = true;

        transform.localScale = transform.localScale * 0.99f;

        UnityEngine.Object.Instantiate(steamEffect, transform.position, UnityEngine.Quaternion.Euler(-90, 0, 0));

        yield return new UnityEngine.WaitForSeconds(1);

        transform.localScale = transform.localScale * 0.98f;

        renderer.material = crackedMat1;

        yield return new UnityEngine.WaitForSeconds(1);

        transform.localScale = transform.localScale * 0.98f;

        renderer.material = crackedMat2;
    }

    public virtual void Update()
    {
        if (krog != null && isActive)
        {
            // For example, with three pools registered, the third drink makes drankPools 3 and
            // marks the water drained.
            if (krog.drankPools >= krog.numberOfPools)
                waterDrained = true;
            // Checked every frame, so the base shows crackedMat2 while drained and regularMat
            // otherwise.
            if (gameObject.name == "HiveBase")
            {
                if (waterDrained == true)
                    renderer.material = crackedMat2;
                if (!waterDrained)
                    renderer.material = regularMat;
            }
            if (gameObject.name == "HiveTeeth" && vulnerable && !steamed)
                StartCoroutine_Auto(Dehydrate());
            if (knockedDown && gameObject.name == "particle-spawner")
                Poof();
            // Only the top drops, and both done and dangerous must be false, so the drop runs once
            // and is not restarted while it is falling.
            if (gameObject.name == "HiveTop" && knockedDown == true && !done && !dangerous)
                StartCoroutine_Auto(DropTheTop());
        }
    }

    /// <summary>
    /// Plays the break sound and lowers the top in five jumps of 0.4, 0.6, 1.5, 1 and 3 units, 6.5
    /// in all. Each jump comes after a random pause of 0.05 to 0.1 seconds.
    /// </summary>
    public virtual IEnumerator DropTheTop()
    {
        audio.PlayOneShot(hiveBreak);

        dangerous = true;

        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

        UnityEngine.Vector3 dropPos1 = transform.position;

        dropPos1.y = transform.position.y - 0.4f;

        transform.position = dropPos1;

        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

        UnityEngine.Vector3 dropPos2 = transform.position;

        dropPos2.y = transform.position.y - 0.6f;

        transform.position = dropPos2;

        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

        UnityEngine.Vector3 dropPos3 = transform.position;

        dropPos3.y = transform.position.y - 1.5f;

        transform.position = dropPos3;

        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

        UnityEngine.Vector3 dropPos4 = transform.position;

        dropPos4.y = transform.position.y - 1;

        transform.position = dropPos4;

        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

        UnityEngine.Vector3 dropPos5 = transform.position;

        dropPos5.y = transform.position.y - 3;

        transform.position = dropPos5;

        // The fall is over, so contact is harmless again and done blocks any further drop.
        dangerous = false;

        knockedDown = true;

        done = true;
    }

    /// <summary>
    /// Spawns breakParticles at this object's pose and then destroys the object. Update calls it
    /// for the particle spawner once knockedDown is set.
    /// </summary>
    public virtual void Poof()
    {
        UnityEngine.Object.Instantiate(this.breakParticles, transform.position, transform.rotation);
        UnityEngine.Object.Destroy(gameObject);
    }

    /// <summary>
    /// Started by player collisions, including every frame of OnCollisionStay, so each branch is
    /// guarded by a flag or a disabled collider.
    /// </summary>
    public virtual IEnumerator BreakMe()
    {
        // Breaking the base or the teeth needs both the drained pools and an active dash.
        if (waterDrained && ClickToMove.Dashing == true)
        {
            if (gameObject.name == "HiveBase" && !knockedDown)
            {
                // Flattens the base to 0.1 in y and sinks it 2.7 units. knockedDown then lets the
                // top and the particle spawner act on their next Update.
                transform.localScale = new UnityEngine.Vector3(1, 0.1f, 1);
                
                UnityEngine.Vector3 basePos = transform.position;
                
                basePos.y = transform.position.y - 2.7f;
                
                transform.position = basePos;
                
                knockedDown = true;
            }
            if (gameObject.name == "HiveTeeth" && vulnerable)
            {
                // The collider is turned off first so that no further collisions restart this
                // branch. The y scale then goes through 0.9, 0.8, 0.8 and 0.4, ending at about
                // 0.23 of its start size in roughly 0.15 seconds.
                collider.enabled = false;

                audio.PlayOneShot(hiveBreak);

                UnityEngine.Object.Instantiate(this.breakParticles, transform.position, transform.rotation);

                UnityEngine.Vector3 scale1 = transform.localScale;

                scale1.y = transform.localScale.y * 0.9f;

                transform.localScale = scale1;

                yield return new UnityEngine.WaitForSeconds(0.05f);

                UnityEngine.Vector3 scale2 = transform.localScale;

                scale2.y = transform.localScale.y * 0.8f;

                transform.localScale = scale2;

                yield return new UnityEngine.WaitForSeconds(0.05f);

                UnityEngine.Vector3 scale3 = transform.localScale;

                scale3.y = transform.localScale.y * 0.8f;

                transform.localScale = scale3;

                yield return new UnityEngine.WaitForSeconds(0.05f);

                UnityEngine.Vector3 scale4 = transform.localScale;

                scale4.y = transform.localScale.y * 0.4f;

                transform.localScale = scale4;

                collider.enabled = false;
            }
        }
        // While the top is falling, it pushes the player along the vector from the top to the
        // player. Because that vector is not normalised, the force grows with distance: 2 units
        // away gives 40000.
        if (gameObject.name == "HiveTop" && dangerous == true)
        {
            UnityEngine.Vector3 targetDir = target.transform.position - this.transform.transform.position;
            target.rigidbody.AddForce(targetDir * 20000);
        }
        // The sapling reacts to any dash, without needing drained water. It makes the teeth
        // vulnerable, ends the player's dash, and swaps itself for brokenSapling.
        if (gameObject.name == "Sapling1" && ClickToMove.Dashing)
        {
            done = true;
            vulnerable = true;
            ClickToMove.Dashing = false;
            UnityEngine.Object.Instantiate(this.brokenSapling, transform.position, transform.rotation);
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    /// <summary>
    /// On entry only the "Player" tag breaks a piece, while OnCollisionStay also accepts
    /// "PlayerMesh".
    /// </summary>
    public virtual void OnCollisionEnter(UnityEngine.Collision whoTrigger)
    {
        if (whoTrigger.gameObject.tag == "Player")
            StartCoroutine_Auto(BreakMe());
        if (whoTrigger.gameObject.tag == "Enemy")
            FriendlyFire(whoTrigger);
    }

    public virtual void OnCollisionStay(UnityEngine.Collision whoTrigger)
    {
        if (whoTrigger.gameObject.tag == "Player" || whoTrigger.gameObject.tag == "PlayerMesh")
            StartCoroutine_Auto(BreakMe());
        if (whoTrigger.gameObject.tag == "Enemy")
            FriendlyFire(whoTrigger);
    }

    /// <summary>
    /// Destroys the colliding enemy only while the top is falling.
    /// </summary>
    public virtual void FriendlyFire(UnityEngine.Collision who)
    {
        if (dangerous)
            UnityEngine.Object.Destroy(who.gameObject);
    }

    public virtual void Main()
    {
    }
}
