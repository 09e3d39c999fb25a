/*
 * Draws the in-game HUD along the bottom of the screen: an underlay, a health bar that slides
 * sideways as health drops, a pause button, an upgrade marker and a mote counter. Start loads the
 * textures from Resources and finds the ClickToMove on the same object, which OnGUI reads each
 * frame for health. Mote counts come from PlayerPrefs through UpdateMotes, which Mote reaches by
 * SendMessage when one is collected. Sizes and positions are fractions of Screen.width, so the
 * layout scales with screen width.
 */
using UnityEngine;

using System;


using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[Serializable]
public class InGameGUI : MonoBehaviour
{
    public GUISkin inGameSkin;
    public GUIStyle smallerText;
    public inGamePause inGamePause;
    public Texture2D pauseUp;
    public Texture2D pauseDown;
    public Texture2D leftUnderlay;
    public Texture2D healthBar;
    public Texture2D healthOL;
    public Texture2D moteTracker;
    public float healthPercentage = 1;
    public ClickToMove krog;
    public float healthValue;
    public float UIHeight;
    public float UIOffset;
    public bool paused;
    public int whitemote;
    public Texture2D upgradeAvailable;
    public Vector2 moteTrackerSize;
    public Vector2 moteTrackerPos;
    public int hasUpgraded;
    public void  Upgraded ()
    {
        hasUpgraded = PlayerPrefs.GetInt("hasUpgraded");
    }

    public void  Start ()
    {
        UpdateMotes();
        krog = gameObject.GetComponent("ClickToMove") as ClickToMove;
        inGameSkin = Resources.Load("Textures_UI/InGameSkin") as GUISkin;
        pauseUp = Resources.Load("Textures_UI/gameUI_pauseButtonUp") as Texture2D;
        upgradeAvailable = Resources.Load("Textures_UI/upgradeAvailable") as Texture2D;
        pauseDown = Resources.Load("Textures_UI/gameUI_pauseButtonDown") as Texture2D;
        moteTracker = Resources.Load("Textures_UI/MoteIndex") as Texture2D;
        leftUnderlay = Resources.Load("Textures_UI/gameUI_leftUnderlay") as Texture2D;
        healthBar = Resources.Load("Textures_UI/gameUI_healthBar") as Texture2D;
        healthOL = Resources.Load("Textures_UI/gameUI_healthOL") as Texture2D;
        // Top edge of a strip whose height is 0.17 of the screen width, so the strip sits flush
        // with the bottom; OnGUI then eases toward this plus UIOffset.
        UIHeight = Screen.height - Screen.width * 0.17f;
        moteTrackerSize = new Vector2(((Screen.width) * 0.064f), ((Screen.width) * 0.192f));
    }

    public void  Update ()
    {
    }

    public void  OnGUI ()
    {
        if (krog.Health > 0)
        {
            moteTrackerPos = new Vector2(0, UIHeight - ((Screen.width) * 0.17f));
            GUI.depth = 500;
            UIHeight = Mathf.Lerp(UIHeight, (Screen.height - Screen.width * 0.17f) + UIOffset, Time.deltaTime * 10);
            healthPercentage = krog.Health / krog.MaxHealth;
            // The target x is barWidth*fraction - barWidth, which slides the bar left so only the
            // health share shows. On a 1000-pixel-wide screen the bar is 471.5 wide, and at half
            // health the target is -235.75. The Lerp eases there over several frames.
            healthValue = Mathf.Lerp(healthValue, ((Screen.width) * 0.4715f) * healthPercentage - ((Screen.width) * 0.4715f), Time.deltaTime * 5);
            GUI.skin = inGameSkin;
            GUI.Label(new Rect(0, UIHeight, ((Screen.width) * 0.8385f), ((Screen.width) * 0.17f)), leftUnderlay);
            // The button is drawn only while not paused. A click marks the HUD paused and disables
            // movement. It also adds inGamePause, but only if none is already present.
            if ((!paused && GUI.Button(new Rect(((Screen.width) * 0.838f), UIHeight, ((Screen.width) * 0.162f), ((Screen.width) * 0.17f)), string.Empty)))
            {
                VisiblePause(true);
                if (!gameObject.GetComponent("inGamePause"))
                {
                    ((ClickToMove)gameObject.GetComponent(typeof(ClickToMove))).enabled = false;
                    gameObject.AddComponent("inGamePause");
                }
            }
            // The marker shows only while no upgrade has been recorded and at least five motes are
            // held.
            if (hasUpgraded == 0 && whitemote >= 5)
            {
                GUI.Label(new Rect(((Screen.width) * 0.62f), UIHeight, ((Screen.width) * 0.17f), ((Screen.width) * 0.17f)), upgradeAvailable);
            }
            GUI.Label(new Rect(healthValue, UIHeight, ((Screen.width) * 0.4715f), ((Screen.width) * 0.17f)), healthBar);
            GUI.Label(new Rect(0, UIHeight, ((Screen.width) * 0.097f), ((Screen.width) * 0.17f)), healthOL);
            GUI.depth = 600;
            GUI.Label(new Rect(moteTrackerSize.x*1.3f, moteTrackerPos.y+moteTrackerSize.y*1.255f, moteTrackerSize.x, moteTrackerSize.y-moteTrackerSize.y*0.66f), RuntimeServices.op_Addition("x ", whitemote));
        }
    }

    public void  UpdateMotes ()
    {
        whitemote = PlayerPrefs.GetInt("whitemote");
        Upgraded();
    }

    public void  VisiblePause (bool vis)
    {
        paused = vis;
    }
}
