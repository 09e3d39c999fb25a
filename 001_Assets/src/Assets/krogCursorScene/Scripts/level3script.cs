/*
 * Plays a scripted dialog once the player touches this object: OnCollisionStay takes control from
 * the player, sets progress to 1 and starts MoveOn, and later held clicks advance progress up to
 * 23. MoveOn shows the script texture for each step and stages its animations and camera. Step 23
 * fades out and then either shows a demo banner or loads the next level.
 */
using UnityEngine;
using System.Collections;

public class level3script : MonoBehaviour
{

	public GameObject mazor;
	public GameObject censor1;
	public bool censorIdle;
	public GameObject censor2;
	public GameObject krog;
	public ClickToMove krogScript;
	public GameObject cursor;
	public bool cursorIdle;
	public GUITexture dialog;
	public Texture2D[] script;
	public int progress;
	public float timeOut;
	public GameObject cameraObj;
	public SmoothFollowWhaleDog cam;
	public GameObject demoBanner;
	public bool demoMode;
	public GameObject fadeOut;

	// Use this for initialization
	public level3script ()
	{
		censorIdle = true;
	}

	public virtual void Start ()
	{
		krogScript = (ClickToMove)krog.GetComponent (typeof(ClickToMove));
		(dialog as Behaviour).enabled = false;
		// The mazor object is parked far above the scene, out of view, until step 9 moves it down
		// to a height of 2.7.
		int hiddenHeight = 10000;
		Vector3 mazorPosition = mazor.transform.position;
		mazorPosition.y = hiddenHeight;
		mazor.transform.position = mazorPosition;
		cam = (SmoothFollowWhaleDog)cameraObj.GetComponent (typeof(SmoothFollowWhaleDog));
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (Input.GetKey (KeyCode.Mouse0))
			if (Time.time > timeOut)
				if (progress > 0)
					if (progress < 24) {
						// The 0.5-second timeOut limits a held button to one step per half second,
						// and since timeOut starts at 0 the first click passes. StartCoroutine
						// runs MoveOn up to its first yield before progress++ runs, so that part
						// works with the value before the increment.
						timeOut = Time.time + 0.5f;
						StartCoroutine(MoveOn());
						progress++;
					}
		// Idle loops are restarted whenever they stop, except while their flag is cleared for talk
		// animations.
		if (censorIdle == true)
			if (!censor1.animation.IsPlaying ("idle")) {
				censor1.animation.Play ("idle");
				censor2.animation.Play ("idle");
			}
		if (cursorIdle == true)
			if (!cursor.animation.IsPlaying ("idle"))
				cursor.animation.Play ("idle");
	}

	public virtual void OnCollisionStay (Collision other)
	{
		if (other.gameObject.tag == "Player") {
			// Removing these components ends player control of both characters, and disabling the
			// collider keeps this block from running again; krogBusy is set through the cached
			// krogScript reference in the same frame.
			Destroy ((CursorFollow)cursor.GetComponent (typeof(CursorFollow)));
			Destroy ((ClickToMove)krog.GetComponent (typeof(ClickToMove)));
			collider.enabled = false;
			ClickToMove.Dashing = false;
			krogScript.krogBusy = true;
			progress = 1;
			StartCoroutine(MoveOn());
		}
	}

	/// <summary>
	/// Hides the dialog for 0.3 seconds and shows it again, so each new line blinks in.
	/// </summary>
	public virtual IEnumerator DialogEffect ()
	{
		(dialog as Behaviour).enabled = false;
		yield return new WaitForSeconds (0.3f);
		(dialog as Behaviour).enabled = true;
	}

	public virtual IEnumerator MoveOn ()
	{
		StartCoroutine (DialogEffect ());
		// script is indexed by progress, which reaches 23, so it needs at least 24 textures; index
		// 0 is never shown.
		dialog.texture = script[progress];
		if (progress == 1) {
			cursorIdle = false;
			cam.target = cursor.transform;
			cursor.animation.Play ("talk1");
		}
		if (progress == 2) { cursor.animation.Play ("talk3");
		}
		if (progress == 3) {
			cam.distance = 20;
			cam.height = 12;
			cursor.animation.Play ("talk2");
			yield return new WaitForSeconds (0.2f);
			censor1.transform.LookAt (cursor.transform.position);
			yield return new WaitForSeconds (0.2f);
			censor2.transform.LookAt (cursor.transform.position);
		}
		if (progress == 4) {
			censorIdle = false;
			cam.target = transform;
			censor1.animation.Play ("talk1");
		}
		if (progress == 5) censor2.animation.Play ("talk3");
		if (progress == 6) cursor.animation.Play ("talkmad");
		if (progress == 7) censor2.animation.Play ("talk1");
		if (progress == 8) censor2.animation.Play ("talk2");
		if (progress == 9) {
			censorIdle = true;
			Vector3 mazorPosition = mazor.transform.position;
			mazorPosition.y = 2.7f;
			mazor.transform.position = mazorPosition;
			cam.target = censor1.transform;
			cameraObj.transform.rotation = Quaternion.Euler (0, 52, 0);
			cam.distance = 35;
			cam.height = 5;
			yield return new WaitForSeconds (0.5f);
			mazor.animation.Play ("introduce");
			yield return new WaitForSeconds (0.3f);
			censor1.transform.LookAt (mazor.transform.position);
			yield return new WaitForSeconds (0.3f);
			censor2.transform.LookAt (mazor.transform.position);
		}
		if (progress == 10) mazor.animation.Play ("proclaim");
		if (progress == 11) mazor.animation.Play ("accuse");
		if (progress == 12) cursor.animation.Play ("talk2");
		if (progress == 13) cursor.animation.Play ("talk1");
		if (progress == 14) mazor.animation.Play ("betterthanyou");
		if (progress == 15) mazor.animation.Play ("accuse");
		if (progress == 16) mazor.animation.Play ("betterthanyou");
		if (progress == 17) cursor.animation.Play ("talk1");
		if (progress == 18) cursor.animation.Play ("talk3");
		if (progress == 19) mazor.animation.Play ("proclaim");
		if (progress == 20) mazor.animation.Play ("introduce");
		if (progress == 21) mazor.animation.Play ("betterthanyou");
		if (progress == 22) {
		}
		if (progress == 23) {
			mazor.animation.Play ("accuse");
			yield return new WaitForSeconds (2.0f);
			// After 2 seconds the fade prefab is spawned; in demo mode the banner follows one
			// second later and no level is loaded.
			Instantiate (fadeOut, new Vector3 (0.5f, 0.5f, 1), Quaternion.Euler (0, 0, 0));
			if (demoMode == true) {
				yield return new WaitForSeconds (1.0f);
				Instantiate (demoBanner, new Vector3 (0.5f, 0.5f, 50), Quaternion.Euler (0, 0, 0));
			}
			if (!demoMode) Application.LoadLevel ("Level03_hostilecursors2");
		}
	}

}
