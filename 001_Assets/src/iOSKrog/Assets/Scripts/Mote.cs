/*
 * A collectible mote that the player picks up by dashing into it. Each mote keys its collected
 * flag in PlayerPrefs by its start position and level name, so Start removes it on later loads
 * once it has been taken. Collecting it increments the stored whitemote count and tells the player
 * object to refresh its counter.
 */
using System.Collections; 

using UnityEngine;

using System;

using System.Collections.Generic;

using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[Serializable]
public class Mote : MonoBehaviour
{
    public string myColor;
    int quantity;
    Color myCol;
    public GUIStyle thisStyle;
    GameObject dissipateFX;
    public string[] colorSelection;
    public string thisID;
    public Color[] colorChoices;
    public void  Start ()
    {
        // The key matches across loads only while the mote starts at the same position in the same
        // level.
        thisID = RuntimeServices.op_Addition(RuntimeServices.op_Addition("mote", gameObject.transform.position), Application.loadedLevelName);
        if (PlayerPrefs.GetInt(RuntimeServices.op_Addition("collectedMotes", thisID)) == 1)
        {
            Destroy(gameObject);
        }
        gameObject.name = "mote";
    }

    public void  OnGUI ()
    {
    }

    public IEnumerator  OnCollisionStay (Collision other)
    {
        if (other.gameObject.tag == "Player" && ClickToMove.Dashing == true)
        {
            // The collider is disabled first so that contacts in later frames cannot collect this
            // mote again while the coroutine waits.
            gameObject.collider.enabled = false;
            quantity = PlayerPrefs.GetInt("whitemote");
            quantity++;
            PlayerPrefs.SetInt("whitemote", quantity);
            GameObject dissipateSource = Resources.Load("Motes/MoteDissipate") as GameObject;
            dissipateFX = ((GameObject)Instantiate(dissipateSource, gameObject.transform.position, gameObject.transform.rotation));
            dissipateFX.audio.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
            dissipateFX.transform.parent = other.transform;
            dissipateFX.transform.localPosition = new Vector3(0, 1, 0);
            PlayerPrefs.SetInt(RuntimeServices.op_Addition("collectedMotes", thisID), 1);
            other.gameObject.SendMessage("UpdateMotes");
            // The particle system is removed after 0.2 s and the object after a further 2 s. The
            // effect instance is parented to the player, not to this object.
            yield return new WaitForSeconds(0.2f);
            Destroy(((ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem))));
            yield return new WaitForSeconds(2);
            Destroy(gameObject);
        }
    }
}
