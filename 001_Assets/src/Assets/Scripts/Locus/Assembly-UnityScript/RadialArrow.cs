/*
 * Keeps a guide arrow at the player's position each LateUpdate while the player's guidesEnabled is
 * true. levelStage picks the material pair: stage 0 uses materials 0 and 1, stage 1 uses 2 and 3,
 * and stage 2 hides the arrow. Away from proximity the arrow uses the even-indexed material and
 * points at target. In proximity it uses the odd one and a fixed 45 degree yaw. myMaterials
 * therefore needs at least four entries once stage 1 is reached.
 */
using System;using System.Collections;using UnityScript.Lang;[System.Serializable]
public class RadialArrow : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject target;

    public UnityEngine.GameObject playerTarget;

    public bool proximity;

    public UnityEngine.Material[] myMaterials;

    public int levelStage;

    public ClickToMove krog;

    public RadialArrow()
    {
    }

    public virtual void Start()
    {
        playerTarget = UnityEngine.GameObject.FindWithTag("Player");
        krog = (ClickToMove)playerTarget.GetComponent(typeof(ClickToMove));
    }

    public virtual void LateUpdate()
    {
        // Turning guides off hides the renderer, and nothing in this class turns it back on.
        if (krog.guidesEnabled == true)
        {
            transform.position = playerTarget.transform.position;
            if (levelStage == 0)
            {
                if (proximity == true)
                {
                    renderer.material = myMaterials[1];
                    transform.eulerAngles = new UnityEngine.Vector3(0, 45, 0);
                }
                if (!proximity)
                {
                    renderer.material = myMaterials[0];
                    // LookAt aims at the target from the player's position, set just above.
                    transform.LookAt(target.transform.position);
                }
            }
            if (levelStage == 1)
            {
                if (proximity == true)
                {
                    renderer.material = myMaterials[3];
                    transform.eulerAngles = new UnityEngine.Vector3(0, 45, 0);
                }
                if (!proximity)
                {
                    renderer.material = myMaterials[2];
                    transform.LookAt(target.transform.position);
                }
            }
            if (levelStage == 2)
            {
                renderer.enabled = false;
            }
        }
        if (!krog.guidesEnabled)
            renderer.enabled = false;
    }

    public virtual void Main()
    {
    }
}
