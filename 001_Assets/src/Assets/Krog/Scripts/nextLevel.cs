/*
 * Level exit: when the player collides with it, saves the enemy count and the next level index to
 * PlayerPrefs, then loads the "Loader" scene.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class nextLevel : MonoBehaviour
{
    public int mg;

    public ClickToMove player;

    public float enemyPercent;

    public float containerPercent;

    public bool tweakYposition;

    public float newYposition;

    public nextLevel()
    {
    }

    public virtual void Awake()
    {
        // Index of the scene after the current one, read once at load. From scene 2 it stores 3.
        mg = Application.loadedLevel + 1;
    }

    public virtual IEnumerator OnCollisionEnter(Collision who)
    {
        if (who.gameObject.tag == "Player")
        {
            // Disables the collider first, so further contacts during the wait cannot run this
            // again.
            collider.enabled = false;
            if (who.gameObject.GetComponent(typeof (ClickToMove)))
            {
                player = (ClickToMove) who.gameObject.GetComponent(typeof (ClickToMove));
                // The enemy count is only saved when the player has a ClickToMove. Otherwise the
                // earlier stored value remains.
                PlayerPrefs.SetInt("enemiesDefeated", player.trackEnemy);
            }
            PlayerPrefs.SetInt("currentLevel", mg);
            yield return new WaitForSeconds(0.100000f);
            // Optionally moves this object to a new height before the scene change.
            if (tweakYposition)
            {
                Vector3 position = collider.transform.position;
                position.y = newYposition;
                collider.transform.position = position;
            }
            Application.LoadLevel("Loader");
        }
    }

    public virtual void Main()
    {
    }
}
