using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class LocusHive : UnityEngine.MonoBehaviour
{
    public bool waterDrained;

    [System.NonSerialized]
    public static bool knockedDown;

    public UnityEngine.GameObject target;

    public ClickToMove krog;

    public UnityEngine.Material crackedMat2;

    public UnityEngine.Material crackedMat1;

    public UnityEngine.Material regularMat;

    public bool isActive;

    public UnityEngine.GameObject breakParticles;

    public bool done;

    public bool dangerous;

    public UnityEngine.AudioClip hiveBreak;

    [System.NonSerialized]
    public static bool vulnerable;

    public UnityEngine.GameObject brokenSapling;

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
        knockedDown = false;
        vulnerable = false;
        target = UnityEngine.GameObject.FindWithTag("Player");
        krog = (ClickToMove)target.GetComponent(typeof(ClickToMove));
        yield return new UnityEngine.WaitForSeconds(((float)1));
        isActive = true;
    }

    public virtual IEnumerator Dehydrate()
    {
        steamed = true;

        transform.localScale = (transform.localScale * 0.99f);

        UnityEngine.Object.Instantiate((UnityEngine.Object)steamEffect, transform.position, UnityEngine.Quaternion.Euler(((float)-90), ((float)0), ((float)0)));

        yield return new UnityEngine.WaitForSeconds(((float)1));

        transform.localScale = (transform.localScale * 0.98f);

        renderer.material = crackedMat1;

        yield return new UnityEngine.WaitForSeconds(((float)1));

        transform.localScale = (transform.localScale * 0.98f);

        renderer.material = crackedMat2;
    }

    public virtual void Update()
    {
        bool yes = true;
        if ((UnityEngine.Object)krog != (UnityEngine.Object)null && isActive)
        {
            if (krog.drankPools >= krog.numberOfPools)
                waterDrained = true;
            if (((UnityEngine.Object)gameObject).name == "HiveBase")
            {
                if (waterDrained == yes)
                    renderer.material = crackedMat2;
                if (!waterDrained)
                    renderer.material = regularMat;
            }
            if (((UnityEngine.Object)gameObject).name == "HiveTeeth" && vulnerable && !steamed)
                StartCoroutine_Auto(Dehydrate());
            if (knockedDown && ((UnityEngine.Object)gameObject).name == "particle-spawner")
                Poof();
            if (((UnityEngine.Object)gameObject).name == "HiveTop" && knockedDown == yes && !done && !dangerous)
                StartCoroutine_Auto(DropTheTop());
        }
    }

    public virtual IEnumerator DropTheTop()
    {
        audio.PlayOneShot(hiveBreak);

        dangerous = true;

        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

        float dropY1 = transform.position.y - 0.4f;

        UnityEngine.Vector3 dropPos1 = (transform.position);

        dropPos1.y = dropY1;

        transform.position = dropPos1;

        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

        float dropY2 = transform.position.y - 0.6f;

        UnityEngine.Vector3 dropPos2 = (transform.position);

        dropPos2.y = dropY2;

        transform.position = dropPos2;

        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

        float dropY3 = transform.position.y - 1.5f;

        UnityEngine.Vector3 dropPos3 = (transform.position);

        dropPos3.y = dropY3;

        transform.position = dropPos3;

        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

        float dropY4 = transform.position.y - 1;

        UnityEngine.Vector3 dropPos4 = (transform.position);

        dropPos4.y = dropY4;

        transform.position = dropPos4;

        yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, 0.1f));

        float dropY5 = transform.position.y - 3;

        UnityEngine.Vector3 dropPos5 = (transform.position);

        dropPos5.y = dropY5;

        transform.position = dropPos5;

        dangerous = false;

        knockedDown = true;

        done = true;
    }

    public virtual void Poof()
    {
        UnityEngine.Object.Instantiate((UnityEngine.Object)this.breakParticles, transform.position, transform.rotation);
        UnityEngine.Object.Destroy((UnityEngine.Object)gameObject);
    }

    public virtual IEnumerator BreakMe()
    {
        bool yes = true;
        if (waterDrained && ClickToMove.Dashing == yes)
        {
            if (((UnityEngine.Object)gameObject).name == "HiveBase" && !knockedDown)
            {
                transform.localScale = new UnityEngine.Vector3(((float)1), 0.1f, ((float)1));
                
                float baseY = transform.position.y - 2.7f;
                
                UnityEngine.Vector3 basePos = (transform.position);
                
                basePos.y = baseY;
                
                transform.position = basePos;
                
                knockedDown = true;
            }
            if (((UnityEngine.Object)gameObject).name == "HiveTeeth" && vulnerable)
            {
                collider.enabled = false;

                audio.PlayOneShot(hiveBreak);

                UnityEngine.Object.Instantiate((UnityEngine.Object)this.breakParticles, transform.position, transform.rotation);

                float scaleY1 = transform.localScale.y * 0.9f;

                UnityEngine.Vector3 scale1 = (transform.localScale);

                scale1.y = scaleY1;

                transform.localScale = scale1;

                yield return new UnityEngine.WaitForSeconds(0.05f);

                float scaleY2 = transform.localScale.y * 0.8f;

                UnityEngine.Vector3 scale2 = (transform.localScale);

                scale2.y = scaleY2;

                transform.localScale = scale2;

                yield return new UnityEngine.WaitForSeconds(0.05f);

                float scaleY3 = transform.localScale.y * 0.8f;

                UnityEngine.Vector3 scale3 = (transform.localScale);

                scale3.y = scaleY3;

                transform.localScale = scale3;

                yield return new UnityEngine.WaitForSeconds(0.05f);

                float scaleY4 = transform.localScale.y * 0.4f;

                UnityEngine.Vector3 scale4 = (transform.localScale);

                scale4.y = scaleY4;

                transform.localScale = scale4;

                collider.enabled = false;
            }
        }
        if (((UnityEngine.Object)gameObject).name == "HiveTop" && dangerous == yes)
        {
            UnityEngine.Vector3 targetDir = (target.transform.position - ((UnityEngine.Component)this.transform).transform.position);
            target.rigidbody.AddForce((targetDir * ((float)20000)));
        }
        if (((UnityEngine.Object)gameObject).name == "Sapling1" && ClickToMove.Dashing)
        {
            done = true;
            vulnerable = true;
            ClickToMove.Dashing = false;
            UnityEngine.Object.Instantiate((UnityEngine.Object)this.brokenSapling, transform.position, transform.rotation);
            UnityEngine.Object.Destroy((UnityEngine.Object)gameObject);
        }
    }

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

    public virtual void FriendlyFire(UnityEngine.Collision who)
    {
        if (dangerous)
            UnityEngine.Object.Destroy((UnityEngine.Object)who.gameObject);
    }

    public virtual void Main()
    {
    }
}
