/*
 * Runs a mushroom that the player eats by dashing into it. It moves itself far below the scene,
 * then after half a second spawns EatSound, turns off its collider, and starts shrinking the
 * player. Update shrinks the player by 0.1 per frame, hides the player's shadow, and sets the
 * speed to 6. A later dash while eaten switches to growing back to full size. When full size is
 * reached, Update restores the speed and the shadow height and destroys the mushroom.
 */
using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class MushroomShrink : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject EatSound;

    public UnityEngine.Transform target;

    public bool Drank;

    public int QuaffedTime;

    /// <summary>
    /// Set at the start of DrinkMe, so repeated collisions during the half-second wait do not run
    /// it again.
    /// </summary>
    public bool TriggerOnce;

    public bool Shrinking;

    public bool Growing;

    public UnityEngine.Transform playerShad;

    public ClickToMove Krog;

    public MushroomShrink()
    {
    }

    public virtual void Start()
    {
        target = UnityEngine.GameObject.FindGameObjectWithTag("Player").transform;
        playerShad = UnityEngine.GameObject.FindGameObjectWithTag("PlayerShadow").transform;
        Krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
    }

    public virtual void Update()
    {
        // Shrinking stops stepping once the x scale is at 0.5 or below, taking about five frames
        // from a scale of 1.
        if (Shrinking == true)
            if (!(target.transform.localScale.x <= 0.5f))
            {
                target.transform.localScale = target.transform.localScale - new UnityEngine.Vector3(0.1f, 0.1f, 0.1f);
                // The shadow is lifted far out of view while the player is small.
                int hiddenY = 100000;
                UnityEngine.Vector3 hiddenShadowPos = playerShad.position;
                hiddenShadowPos.y = hiddenY;
                playerShad.position = hiddenShadowPos;
                Krog.krogSpeed = 6;
            }
        if (Growing == true)
            if (!(target.transform.localScale.x >= 1))
                target.transform.localScale = target.transform.localScale + new UnityEngine.Vector3(0.1f, 0.1f, 0.1f);
        // The flag is cleared only once x drops below 0.45. Until then the check above keeps the
        // scale from shrinking further.
        if (Shrinking == true)
            if (!(target.transform.localScale.x >= 0.45f))
                Shrinking = false;
        // At full size the scale is snapped to exactly 1, the speed is restored from
        // baseKrogSpeed, and the shadow is returned to its height.
        if (Growing == true)
            if (!(target.transform.localScale.x < 1))
            {
                Growing = false;
                target.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                Krog.krogSpeed = Krog.baseKrogSpeed;
                float shadowY = 3.84071f;
                UnityEngine.Vector3 shadowPos = playerShad.position;
                shadowPos.y = shadowY;
                playerShad.position = shadowPos;
                UnityEngine.Object.Destroy(gameObject);
            }
        // A dash after eating ends the shrink and starts growing, even part way through the
        // shrink.
        if (Drank == true && ClickToMove.Dashing == true)
        {
            Shrinking = false;
            Growing = true;
        }
    }

    public virtual void OnCollisionEnter(UnityEngine.Collision other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerMesh")
        {
            target = other.transform;
            if (ClickToMove.Dashing == true)
                StartCoroutine_Auto(DrinkMe());
        }
    }

    public virtual void OnCollisionStay(UnityEngine.Collision other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerMesh")
        {
            target = other.transform;
            if (ClickToMove.Dashing == true)
                StartCoroutine_Auto(DrinkMe());
        }
    }

    public virtual IEnumerator DrinkMe()
    {
        // The player is found again by tag, replacing whatever the collision handlers assigned.
        target = UnityEngine.GameObject.FindWithTag("Player").transform;
        if (!Drank && !TriggerOnce)
        {
            TriggerOnce = true;
            // The mushroom is moved out of view at once, but Drank and the shrink start only after
            // the half-second wait.
            int hiddenY = -10000;
            UnityEngine.Vector3 hiddenPos = transform.position;
            hiddenPos.y = hiddenY;
            transform.position = hiddenPos;
            yield return new UnityEngine.WaitForSeconds(0.5f);
            Drank = true;
            UnityEngine.GameObject NoisyEater = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(EatSound, target.transform.position, transform.rotation);
            // With the collider off, no more collision calls reach this mushroom.
            collider.enabled = false;
            Shrinking = true;
            QuaffedTime = UnityEngine.Mathf.FloorToInt(UnityEngine.Time.time);
        }
    }

    public virtual void Main()
    {
    }
}
