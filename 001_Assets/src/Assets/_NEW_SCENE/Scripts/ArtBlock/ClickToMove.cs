/*
 * Drives a player character with the mouse in Unity. Holding the left button projects the cursor
 * onto a horizontal plane through the character, turns toward that point and walks forward, while
 * a press soon after a release and near the same spot starts a short dash. Start reads stat levels
 * and the chosen color from PlayerPrefs. Coroutines set and later clear the shared flags krogBusy,
 * dontMove, Stunned and the static Dashing, and Update's mouse movement runs only while all of
 * them are clear. Update also grows the LightBlade marker during a dash and shrinks it otherwise.
 */
using UnityEngine;
using System.Collections;

public class ClickToMove : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every instance; DashAttack holds it true for 0.2 s, during which
	/// held-button walking is skipped and the light blade grows.
	/// </summary>
	public static bool Dashing = false;
	/// <summary>
	/// Last point under the cursor on the character's ground plane, written by GetMoving.
	/// </summary>
	public static Vector3 targetPosition;
	public Vector3 prevMousePosition;
	public Vector2 prevTouchPosition;
	public Vector2 touchPosition;
	public Touch touchTracker;
		
	public float krogSpeed = 15;
	public float krogAttack = 1;
	public int krogDashDist = 50;
	public bool krogBusy = false;
	
	public float Health = 6;
	public float MaxHealth = 6;
	
	public bool Stunned;
	public bool IsBeingHit;
		
	public bool poolDrank = false;
	public int numberOfPools = 0;
	public int numberOfBases = 0;
	
	public bool guidesEnabled = false;
	
	public AudioClip HurtSound;
	public AudioClip[] DashSound;
	public AudioClip drinkburp;
		
	/// <summary>
	/// Time.time of the last button release (or of Start), compared on the next press to detect a
	/// double click.
	/// </summary>
	public float DoubleClickDetect = 0;
	public bool DoubleClicked = false;
		
	public Material[] KrogColors;
	/// <summary>
	/// Speed from the level alone; comparing krogSpeed with it picks the walkfast, pushwalk or run
	/// animation.
	/// </summary>
	public int baseKrogSpeed;
	
	public bool died;
	
	public bool listening = false;
	
	public bool dontMove = false;

	public GameObject actionGUI;
	public ActionButton buttonScript;

	public GameObject edgeFlash;
	
	public int drankPools;
	
	public GameObject lightBlade;
	public float hitdist;
	public Plane playerPlane;
	
	public float clickDistance;
	
	public int trackEnemy = 0;
	public int trackEnemyTotal = 0;
	
	public int trackContainers = 0;
	public int trackContainersTotal = 0;
	
	public float clickDist;
	
	public static string krogColor = "gray";
	
	
	public InGameGUI inGameGUIsource;
	
	public Light lightBladeLight;
	
	public GameObject colorShift;
	public GameObject colorFX;
	
	
	public void Start () {
		colorShift = Resources.Load("Effects/ColorShift") as GameObject;
		
		//InGameGUI Script
		if(!gameObject.GetComponent("InGameGUI")){
			inGameGUIsource = Resources.Load("InGameGUI") as InGameGUI;
			gameObject.AddComponent("InGameGUI");
		}
		//Alterable LightBlade
		if(GameObject.Find("LightBlade")){
			lightBlade = GameObject.Find("LightBlade");
			lightBladeLight = lightBlade.GetComponentInChildren(typeof(Light)) as Light;
		}
		if(!GameObject.Find("LightBlade")){
			GameObject lightBladeSource = (Resources.Load("LightBlade") as GameObject);
			lightBlade = Instantiate(lightBladeSource, transform.position, Quaternion.identity) as GameObject;
			lightBlade.name = "LightBlade";
			lightBladeLight = lightBlade.GetComponentInChildren(typeof(Light)) as Light;
		}
		//***GetStuff from Save File***
		InitializeStats();
		// Runs after InitializeStats so health starts full at the level-based maximum, e.g. health
		// level 2 gives 10.
		Health = MaxHealth;
		//***/GetStuff from Save File***
		//GameObject Finders
		edgeFlash = GameObject.Find("EdgeFlash");
		// Hidden here; GettingHit shows it for 0.15 s per hit.
		edgeFlash.active = false;
		actionGUI = GameObject.Find("ActionButton");
		buttonScript = actionGUI.GetComponent(typeof(ActionButton))as ActionButton;
		//Zero Stuff out
		var KrogColorsSelect = PlayerPrefs.GetInt ("krogColor");
		ChangeColor(KrogColorsSelect);
		numberOfPools = 0;
		
		drankPools = 0;
	    baseKrogSpeed = (int)krogSpeed;
		DoubleClickDetect = Time.time;
		krogBusy = false;
		Stunned = false;
		dontMove = false;
		
		// Time.timeScale is global, so this sets normal game speed for every object in the scene.
		Time.timeScale = 1;
	}
	
	public void UnFreeze(){
		Debug.Log("Running unfreeze on Krog");
		krogBusy = false;
		Stunned = false;
		dontMove = false;
	}
	
	/// <summary>
	/// Levels are kept in 1..5. Any level above 5 resets all three to 1, and a zero or missing
	/// level becomes 1. Level 3 gives attack 2.5, speed 20 and max health 12; level 5 gives 3.5, 24
	/// and 16.
	/// </summary>
	public void InitializeStats(){
		//***Stats***
		//Attack
		var krogAttackLevel = PlayerPrefs.GetInt("krogAttackLevel");
		//Speed
		var krogSpeedLevel = PlayerPrefs.GetInt("krogSpeedLevel");
		//Health
		var krogHealthLevel = PlayerPrefs.GetInt("krogHealthLevel");
		
		//GetStuff from Save File	
		if(krogAttackLevel > 5 || krogSpeedLevel > 5 || krogHealthLevel > 5){
			krogAttackLevel = 1;
			krogSpeedLevel  = 1;
			krogHealthLevel = 1;
			PlayerPrefs.SetInt("krogAttackLevel", 1);
			PlayerPrefs.SetInt("krogSpeedLevel", 1);
			PlayerPrefs.SetInt("krogHealthLevel", 1);
		}
		
		if(krogAttackLevel == 0) {
			 PlayerPrefs.SetInt("krogAttackLevel", 1);
			 krogAttackLevel = 1;
		}
		
		if(krogSpeedLevel == 0) {
			 PlayerPrefs.SetInt("krogSpeedLevel", 1);
			 krogSpeedLevel = 1;
		}
		
		if(krogHealthLevel == 0) {
			 PlayerPrefs.SetInt("krogHealthLevel", 1);
			 krogHealthLevel = 1;
		}
		
		//***Apply Stats***
		if(krogAttackLevel > 0)	krogAttack = 1 + (float)krogAttackLevel*0.5f;
		if(krogSpeedLevel > 0) krogSpeed = 14 + krogSpeedLevel*2;
		if(krogHealthLevel > 0) MaxHealth = 6 + krogHealthLevel*2;
		baseKrogSpeed = 14 + krogSpeedLevel*2;
	}
	
	public void Update() {

		// Input is ignored during the first second of play and once health reaches zero.
		if(Time.time > 1 && (Health > 0)){
			if(Health > MaxHealth) Health = MaxHealth;
			if(IsBeingHit == true){
				// GettingHit clears IsBeingHit before its first yield, so one coroutine starts per
				// hit.
				StartCoroutine(GettingHit());
			}
			if(Stunned || krogBusy || dontMove || animation.IsPlaying("drinkpool")) {
				if(Stunned == true){
					// A new IsStunned starts every frame while stunned; the first to finish clears
					// Stunned about 0.5 s after the stun began.
					StartCoroutine(IsStunned()); 
				}
			}
			else if(!Stunned && !krogBusy && !dontMove && !animation.IsPlaying("drinkpool"))  {
				//Movement
				if(Input.GetMouseButton(0)){
					if(!DoubleClicked && !Dashing){
						GetMoving();
						// Walking needs the cursor point more than 6 units away, while GetMoving
						// turns beyond 3, so between 3 and 6 the character only turns.
						if(clickDistance > 6){
							transform.Translate(Vector3.forward * Time.deltaTime * krogSpeed);
							if (!animation.IsPlaying("walkfast") || !animation.IsPlaying("run") || !animation.IsPlaying("pushwalk")){
								if(krogSpeed == baseKrogSpeed){
									animation.Play("walkfast");
								}
								if(krogSpeed < baseKrogSpeed) animation.Play("pushwalk");
								if(krogSpeed > baseKrogSpeed) animation.Play ("run");
							}
						}
					}
                    if(Input.GetMouseButtonDown(0))
                    {
						// A press within 3 s of the last release and within 5% of the screen width
						// of its position counts, e.g. 64 px on a 1280 px screen. The next check
						// clears it after 1 s, so a press 0.6 s after release dashes and one 2 s
						// after does not.
						if (Time.time - DoubleClickDetect < 3
                            && Vector3.Distance(prevMousePosition, Input.mousePosition) < Screen.width * 0.05f)
                        {
                            DoubleClicked = true;
                        }
                        if (Time.time - DoubleClickDetect > 1)
                        {
                            DoubleClicked = false; //Time between checks
                        }
                        if (DoubleClicked == true) 
                        {
							// Turning toward the cursor first makes DashAttack's velocity along
							// transform.forward point at it.
							GetMoving();
							StartCoroutine(DashAttack());
							DoubleClicked = false;
                        }	
                    }	
				}
				//Animate Idle  
				if(!animation.IsPlaying("hit") && !animation.IsPlaying("walkfast")){
					animation.Blend("idle");
				}
			}
			
			//Reset stuff
			if(Input.GetMouseButtonUp(0)){
				prevTouchPosition = touchPosition;
				prevMousePosition = Input.mousePosition;
				DoubleClickDetect = Time.time;
				dontMove = false;
			}
		}
		//lightBlade
		if(Dashing == false){
			// Each axis eases toward 0.05 by a fraction of 10 times the frame time, about a sixth
			// of the remaining gap per frame at 60 fps. localScale returns a copy, so each axis is
			// read, changed and written back.
			var localScaleXAlpha = Mathf.Lerp(lightBlade.transform.localScale.x, 0.05f, Time.deltaTime*10);
			var localScalexScale = lightBlade.transform.localScale;
			localScalexScale.x = localScaleXAlpha;
			lightBlade.transform.localScale = localScalexScale;
			
			var localScaleYAlpha = Mathf.Lerp(lightBlade.transform.localScale.y, 0.05f, Time.deltaTime*10);
			var localScaleyScale = lightBlade.transform.localScale;
			localScaleyScale.y = localScaleYAlpha;
			lightBlade.transform.localScale = localScaleyScale;
			
			var localScaleZAlpha = Mathf.Lerp(lightBlade.transform.localScale.z, 0.05f, Time.deltaTime*10);
			var localScalezScale = lightBlade.transform.localScale;
			localScalezScale.z = localScaleZAlpha;
			lightBlade.transform.localScale = localScalezScale;
			lightBladeLight.intensity = Mathf.Lerp(lightBladeLight.intensity, 0.01f, Time.deltaTime);
		}
		if(Dashing == true){
			var localScaleXAlpha = Mathf.Lerp(lightBlade.transform.localScale.x, 1, Time.deltaTime*10);
			var localScalexScale = lightBlade.transform.localScale;
			localScalexScale.x = localScaleXAlpha;
			lightBlade.transform.localScale = localScalexScale;
    
			var localScaleYAlpha = Mathf.Lerp(lightBlade.transform.localScale.y, 1, Time.deltaTime*10);
			var localScaleyScale = lightBlade.transform.localScale;
			localScaleyScale.y = localScaleYAlpha;
			lightBlade.transform.localScale = localScaleyScale;
			
			var localScaleZAlpha = Mathf.Lerp(lightBlade.transform.localScale.z, 1, Time.deltaTime*10);
			var localScalezScale = lightBlade.transform.localScale;
			localScalezScale.z = localScaleZAlpha;
			lightBlade.transform.localScale = localScalezScale;
		} 
		// Below 0.075 the blade is dropped to y = -1000; GetMoving moves it back to the target
		// point.
		if(lightBlade.transform.localScale.x < 0.075f) {
			var changeHeight = -1000;
			var lightBladePosition = lightBlade.transform.position;
			lightBladePosition.y = changeHeight;
			lightBlade.transform.position = lightBladePosition;
		}
		
		if(Health <= 0){
			if(!died){
				Debug.Log("Krog has died");
				StartCoroutine(Die());
			}
		}
		//*** Drink Pool ***
		if(animation["drinkpool"].time > 2.8f && animation.IsPlaying("drinkpool")){
			Debug.Log("Drank one pool");
				poolDrank = true;
				animation.Play("idle");
				krogBusy = false;
				buttonScript.StopDrink();
		}
		
		
    }	
	
	//***GamepadControls***
	public void GamepadControls(){
		float MoveHorizontal = 0;
		float MoveVertical = 0;
		
		if(Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0){
			//Move around
			MoveHorizontal = Input.GetAxis("Horizontal");	
			MoveVertical = Input.GetAxis("Vertical");	
			
			transform.rotation = Quaternion.Euler(0, Mathf.Rad2Deg * Mathf.Atan2(MoveHorizontal,MoveVertical),0);
			transform.Translate(Vector3.forward * Time.deltaTime * krogSpeed);
			
			if (!animation.IsPlaying("walkfast") || !animation.IsPlaying("run") || !animation.IsPlaying("pushwalk")){
                if(krogSpeed == baseKrogSpeed && krogSpeed > 0){
                    animation.Play("walkfast");
                            }
                            if(krogSpeed < baseKrogSpeed) animation.Play("pushwalk");
                            if(krogSpeed > baseKrogSpeed) animation.Play ("run");
                        }
		}
	}
		
	//***ChangeColor***
	public void ChangeColor(object changeTo){
		MonoBehaviour.print(changeTo);
			var theRender = GetComponentsInChildren<Renderer>();
			theRender[0].sharedMaterial = KrogColors[(int)changeTo];
		
		if(colorShift == null){
			MonoBehaviour.print("No colorparticle");
		}
		else{
            colorFX = Instantiate(colorShift, transform.position, transform.rotation)as GameObject;
                if((int)changeTo == 0){
                    colorFX.GetComponent<ParticleSystem>().startColor = new Color(0.20f, 0.2f, 0.2f);
                }
                if((int)changeTo == 1){
                    colorFX.GetComponent<ParticleSystem>().startColor = new Color(0.04f, 0.34f, 0.15f);
                }
                if((int)changeTo == 3){
                    colorFX.GetComponent<ParticleSystem>().startColor = new Color(0.50f, 0.07f, 0.07f);
                }
                if((int)changeTo == 2){
                    colorFX.GetComponent<ParticleSystem>().startColor = new Color(0.11f, 0.164f, 0.58f);
                }
                // Parented so the effect follows the character, 2.4 units up and 0.5 forward,
                // turned 90 degrees about x.
                colorFX.transform.parent = transform;
                colorFX.transform.localPosition = new Vector3(0, 2.4f, 0.5f);
                colorFX.transform.localRotation = Quaternion.Euler (new Vector3 (90, 0 ,0));
			PlayerPrefs.SetInt ("krogColor", (int)changeTo);
		}
				
	}

	//***Behind The Scenes***
	//***ApplyKnockBack***
	public void KnockBack(Vector3 knockdir) {
		// Three AddForce calls in one frame apply the force three times.
		rigidbody.AddForce(knockdir);
		rigidbody.AddForce(knockdir);
		rigidbody.AddForce(knockdir);
	}
	//***OnHitAnim***
	public IEnumerator GettingHit() {
            if(Health > 0) {
				edgeFlash.active = true;
                krogBusy = false;
                if(!animation.IsPlaying("hit")){
                animation.Play("hit");
						audio.Stop();
					audio.PlayOneShot(HurtSound);
                }
            StartCoroutine(IsStunned());
            IsBeingHit = false;
            yield return new WaitForSeconds(.15f);
				edgeFlash.active = false;
       	}	
	}
	//***StopsPlayerFromMoving***
	public void DrinkPool(){
		krogBusy = true;
		 if(!animation.IsPlaying("drinkpool")){
			animation.Play("drinkpool");
			buttonScript.drinkStart = Time.time;
			audio.PlayOneShot(drinkburp);
		}
	}
	//***StopsPlayerFromMoving***
	public IEnumerator IsStunned() {
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		yield return new WaitForSeconds(.5f);
		Stunned = false;
	}
	//***DashAttack***
	public IEnumerator DashAttack() {
		// Guard stops a new dash while one is running or the character is busy.
		if(Dashing == false && krogBusy == false){
			dontMove = true;
			Dashing = true;
			krogBusy = true;
	        animation.Play("dash");
			audio.Stop();
			// Integer Random.Range excludes 3, so index 0, 1 or 2 is used and DashSound needs at
			// least three clips.
			audio.PlayOneShot(DashSound [UnityEngine.Random.Range(0,3)]);
			// At the default 50 units/s for 0.2 s the dash covers about 10 units if nothing slows
			// it.
			rigidbody.velocity = transform.forward * krogDashDist;
			
			// Dashing ends after 0.2 s; control returns 0.1 s later.
			yield return new WaitForSeconds(.2f);
			Dashing = false;
			yield return new WaitForSeconds(.1f);
			dontMove = false;
			krogBusy = false;
			rigidbody.angularVelocity = Vector3.zero;
		}
    }
	//***EatProgress***
	public IEnumerator Eat(bool size) {
		krogBusy = true;
		dontMove = true;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		if(size == false) animation.Play ("eat");
		if(size == true) animation.Play ("food");
		yield return new WaitForSeconds(1);
		krogBusy = false;
		dontMove = false;
	}
	//***GetMoving***
	public void GetMoving() {
		// Plane is horizontal through the character. If the camera ray misses it, nothing changes
		// and clickDistance keeps its old value.
		playerPlane = new Plane(Vector3.up, transform.position);
	    Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
	    if (playerPlane.Raycast (ray, out hitdist)) {
	        Vector3 targetPoint = ray.GetPoint(hitdist);
	        targetPosition = ray.GetPoint(hitdist);
			clickDistance = Vector3.Distance(transform.position, targetPosition);
	        Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position);
			// Within 3 units the facing and the blade marker are left unchanged.
			if(clickDistance > 3){
				transform.localRotation = targetRotation;
				lightBlade.transform.position = targetPosition;
				lightBlade.transform.localScale = new Vector3 (1,3,1);
				lightBladeLight.intensity = Mathf.Lerp(lightBladeLight.intensity, 5, Time.deltaTime*10);
			}
	        }
		}
	//***KillKrog***
	public IEnumerator Die() {
		// died is set before the first yield, so Update starts this only once; the game over
		// screen appears after 2 s.
		ChangeColor(0);
		died = true;
		krogBusy = true;
		animation.Play("die");	
		yield return new WaitForSeconds(2);
		var gameOverScreen = Resources.Load("GameOverScreen") as GameObject;
		Instantiate(gameOverScreen, new Vector3(0,0,1), Quaternion.Euler (0,0,0));
	}
}
