/*
 * Drives a cutscene alongside a speechDialog set in the inspector: Awake removes the cursor's
 * follow script, hides mazor below ground and points the camera at the cursor. Each left click
 * then sets portraits, animations and camera by the dialog's count, while some counts also move
 * characters every frame. After count 15 a fade-out is spawned and the fight level loads two
 * seconds later.
 */
using UnityEngine;

public class speechAddon : MonoBehaviour
{

	public speechDialog speechDialog;
	public float timeOut;
	public GameObject fadeOut;
	public Texture2D portraitCursor;
	public Texture2D portraitCensor;
	public Texture2D portraitMazor;
	public GameObject censorTrooper1;
	public GameObject censorTrooper2;
	public GameObject mazor;
	public GameObject cursor;
	public GameObject cursorTarget;
	public GameObject cam;
	
	// Use this for initialization
	public speechAddon() { timeOut = 100000; }
	public virtual void Awake ()
	{
		Destroy ((CursorFollow)cursor.GetComponent (typeof(CursorFollow))); 
		int hiddenHeight = -10;
	Vector3 mazorPosition = mazor.transform.position; 
	mazorPosition.y = hiddenHeight; 
	mazor.transform.position = mazorPosition;	
		cam.SendMessage ("ChangeTarget", cursor.transform);

	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (speechDialog.count == 3)
			cursor.transform.position = Vector3.Lerp (cursor.transform.position, cursorTarget.transform.position, Time.deltaTime * 2);
		if (speechDialog.count >= 7) {
			Vector3 mazorPosition = mazor.transform.position;
			// At 6 times deltaTime, mazor rises about 10 percent of the remaining distance toward
			// y = 3 each frame at 60 frames per second, starting from the hidden height of -10.
			mazorPosition.y = Mathf.Lerp (mazor.transform.position.y, 3f, Time.deltaTime *6);
			mazor.transform.position = mazorPosition;
		}
		if (Input.GetMouseButtonDown (0)) { 
			 if (speechDialog.count == 0) {
			cam.SendMessage ("DestroyCamera");
			cursor.animation.Play ("talk1");
			speechDialog.portrait = portraitCursor;
			censorTrooper1.animation.Play ("talk1");
			}	
			if (speechDialog.count == 2) {
			cam.transform.rotation = Quaternion.Euler (26, 41, 5);
			cam.transform.position = new Vector3 (-61, 9.8f, -68);
			censorTrooper1.transform.LookAt (cursor.transform.position);
			censorTrooper2.transform.LookAt (cursor.transform.position);
			speechDialog.portrait = portraitCensor;
			censorTrooper2.animation.Play ("talk3"); 
			}
			if (speechDialog.count == 4) {
			speechDialog.portrait = portraitCursor;
			cursor.animation.Play ("talk2"); 
			}
			if (speechDialog.count == 5) {
			speechDialog.portrait = portraitCensor;
			censorTrooper2.animation.Play ("talk3"); 
			}
			if (speechDialog.count == 6) {
			mazor.animation.Play ("proclaim"); 
			speechDialog.portrait = portraitMazor; 
			}
			if (speechDialog.count == 7) mazor.animation.Play ("introduce"); 
			if (speechDialog.count == 9) {
			cursor.animation.Play ("talk3");
			speechDialog.portrait = portraitCursor;
			}
			if (speechDialog.count == 10) { speechDialog.portrait = portraitMazor;
			mazor.animation.Play ("betterthanyou"); }
			if (speechDialog.count == 12) { speechDialog.portrait = portraitCursor;
			cursor.animation.Play ("talk1"); }
			if (speechDialog.count == 14) { speechDialog.portrait = portraitMazor;
			mazor.animation.Play ("accuse"); }
			if (speechDialog.count == 15) mazor.animation.Play ("betterthanyou"); 
			// timeOut starts at 100000 as an unset marker, so the equality check lets only the
			// first click past count 15 spawn the fade and set the two-second deadline checked
			// below.
			if (speechDialog.count > 15 && timeOut == 100000) {Instantiate (fadeOut, new Vector3 (0.5f, 0.5f, 10), Quaternion.Euler (0, 0, 0)); timeOut = Time.time + 2; }
		}
			if (Time.time >= timeOut) {
			Application.LoadLevel("Act1_cursorfight");}
	}
}
