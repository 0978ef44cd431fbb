/*
 * Handles the player's weapons and on-screen HUD for a first-person Unity scene. Start loads the
 * saved player properties and the HUD textures, then equips the weapon saved under the
 * "SelectedGun" preference. Each GUI pass, OnGUI first calls checkTarget, which raycasts along
 * this object's forward axis and sets isDetech. That flag decides which crosshair is drawn and
 * what is written to Global. Holding the mouse button raises rate-limited fire flags in Global,
 * and with the launcher it starts CameraJerk, which spawns a rocket and starts checkHit for the
 * delayed blast. The weapon menu buttons route through changeWeapon, whose delayed coroutines swap
 * the active gun objects, while pause state is shared through the static flags and the Global
 * class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class PlayerRotation : MonoBehaviour {

	public GameObject prefebFireEffect;
	public GameObject prefebMetal;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	public GameObject rlRocket;
	public GameObject prefebRLPartical;
	public GameObject gunFireFlamePos;
	 public GameObject gunFireFlame;
	 GameObject prefebRL;
	public GameObject prefabExplosion;
	public GameObject enemyRegdollPrefab;
	public GameObject enemyFirePos;
	 Vector2 touchDeltaPosition;
	public object y=null;
  
	public object x=null;
  
	public     float speed = 0.8f;
	public int enemyPower = 2; 
	/// <summary>
	/// Machine-gun rounds; ReloadWeapon refills this to 30.
	/// </summary>
	public int playerGunBurst = 30; 
	/// <summary>
	/// Pistol rounds; ReloadWeapon refills this to 8.
	/// </summary>
	public int DplayerGunBurst = 8; 
	/// <summary>
	/// Rockets loaded in the launcher: CameraJerk takes it from 1 to 0 on each shot, and
	/// ReloadWeapon sets it back to 1.
	/// </summary>
	public int rlGunBurst = 1; 
	/// <summary>
	/// Whole-second game time that ends the machine-gun reload lock; until Time.time passes it,
	/// changeWeapon refuses the pistol and machine gun, and the zoom button does nothing.
	/// </summary>
	public int timeReload; 
	public int DtimeReload; 
	/// <summary>
	/// Next whole second at which the launcher trigger may act again. The int cast truncates, so a
	/// press at 5.7 s stores 6 and allows the next shot only 0.3 s later.
	/// </summary>
	public int DFireTime; 
	/// <summary>
	/// Reserve for the machine gun; each machine-gun reload in ReloadWeapon subtracts 30.
	/// </summary>
	public int countReload = 90; 
	/// <summary>
	/// Rockets left in total; at 0 the trigger only plays the empty sound.
	/// </summary>
	public int counterRL = 2; 
	public RaycastHit hit;
	public bool isLog=false;
	 /// <summary>
	 /// These statics are shared by every instance and skipped by serialization; Update and OnGUI
	 /// both stop or switch to the pause menu on isPause.
	 /// </summary>
	 [System.NonSerialized] public static  float rotationSpeed = 130.0f; 
	 [System.NonSerialized] public static bool isSnipper=false;
	 [System.NonSerialized] public static bool isPause=false;
	public bool isRL = false;
	public bool isReloadSec=false;
	public bool isReloadDef=false;
	public bool isReloadRL = false;
	 [System.NonSerialized] public static bool isRocketFire = false;
	public bool istexFire =true;
	public bool isAdsPause = true;
	public Camera mCam;
	public Texture snipper=null;
	public GUIText uiText;
	public int levelEnemy = 0;
	public PlayerProperties SPlayerProperties;
	public AudioClip ReloadSound=null;
	public AudioClip FireSound=null;
	public AudioClip TTFireSound=null;
	public AudioClip EmptyBurstSound=null;
	public AudioClip RLFireSound=null;
	public AudioClip blastFireSound=null;
	public AudioClip woodSound=null;
	public AudioClip metalSound=null;
	public AnimationClip aniFire;  
	public AnimationClip aniReload;  
	public AnimationClip aniGetHit;  
	public Slider zoomSlider;  
	public Image sniperZoomImage;
	public Camera playerCamera;
	/// <summary>
	/// Read once when the component is created, so every GUI rect is laid out against that screen
	/// size; most rects scale by SH to keep their proportions.
	/// </summary>
	float SW = Screen.width;  
	float SH = Screen.height;  
	public LayerMask layerMask;
	Texture texFire=null;
	Texture texFire1=null;
	public GUIStyle texSnipper;
	public GUIStyle texRL;
	public GUIStyle texSecGun;
	public GUIStyle texDifGun;
	public Texture targetPointer=null;
	public Texture targetPointerRed=null;
	Texture clockBG=null;
	Texture clockFG=null;
	public GUIStyle texResume;
	public GUIStyle texRestart;
	public GUIStyle texMenu; 
	Texture texBG=null;
	public Texture texBGPause=null;
	public Texture texBGOver=null;
	public float clockFGMaxWidth; 
	object startTime=null;
	public bool isDetech=false;
	int btnHealthX; 
	int btnHealthY; 
	int btnHealthWidth; 
	int btnHealthHeight; 
	public GameObject cameraPos=null;
	public Vector3 cameraVec;
	/// <summary>
	/// Weapon ids 1 to 3; id minus one indexes currentWeaponImage and imageList. SelWeapon 0, set
	/// on death, matches none of them.
	/// </summary>
	public int WEAPON_TT = 1;
	public int WEAPON_GUN = 2;
	public int WEAPON_RL = 3;
	public int SelWeapon = 1;
	public Text rLText;
	public Text mGText;
	public Text tTText;
	public Text healthText;
	Rect rectFire;
	public CharacterController character;
	public AnimationClip Die;
	public Animator animator;
	public GameObject animator1;
	public Animator rifleAnimator;
	public Animator pistorlAnimator;
	public Animator rlAnimator;
	public Animator weaponAnimator;

	/// <summary>
	/// True while the weapon menu is shown; every menu open or close flips it.
	/// </summary>
	bool weaponList=false;
	public Image[] currentWeaponImage;
	/// <summary>
	/// Two slots listing the weapons that are not current, paired by index with weaponIndexText,
	/// whose text holds each slot's weapon id.
	/// </summary>
	public Image[] listWeaponImage;
	public  Sprite[] imageList;
	public Text[] weaponIndexText;

	/// <summary>
	/// Minimum seconds between shots; rateOfFirePointer holds the earliest time the next shot may
	/// register.
	/// </summary>
	public float rateOfFire = 0.1f;
	float rateOfFirePointer;  

	public GameObject mapView;
	public int enemyCount;

	public void Start(){
		rectFire = new Rect((SW-(SH * 0.35f)), (SH-(SH *0.82f)), (SH * 0.216f), (SH * 0.216f));
		cameraVec = cameraPos.transform.position;
		// Loads the player properties before anything below reads SPlayerProperties or its gun
		// objects.
		SPlayerProperties.loadPlayerProperties();
		loadResources (); 
		startTime = 10.0f;
		btnHealthWidth = (int) (SH*0.332f); 
		btnHealthHeight = (int) (SH*0.043f); 
		btnHealthX = (int) (SH*0.02f); 
		btnHealthY = (int) (SH*0.02f); 
		weaponAnimator.Play("weapon_dialog_out");
		// Reads the preference itself, so the menu matches the weapon that changeWeapon equips
		// just below.
		setCurrentWeapon();
		isSnipper = false;
		SelWeapon=PlayerPrefs.GetInt("SelectedGun",2);
		changeWeapon();
		isPause=false;
	}   
 
	public void loadResources(){
		// Textures are looked up by name in a Resources folder; hover and active share the pressed
		// image, so a button shows it while held.
		texFire = (Texture)Resources.Load ("fire", typeof(Texture));
		texFire1 = (Texture)Resources.Load ("fire_p", typeof(Texture)); 
		texSnipper.normal.background = Resources.Load ("zoom") as Texture2D;
		texSnipper.hover.background = Resources.Load ("zoom_p") as Texture2D;
		texSnipper.active.background = Resources.Load ("zoom_p") as Texture2D;
		texRL.normal.background = Resources.Load ("texRL") as Texture2D;
		texRL.hover.background = Resources.Load ("texRL1") as Texture2D;
		texRL.active.background = Resources.Load ("texRL1") as Texture2D;
		texSecGun.normal.background = Resources.Load ("texSecGun") as Texture2D;
		texSecGun.hover.background = Resources.Load ("texSecGun1") as Texture2D;
		texSecGun.active.background = Resources.Load ("texSecGun1") as Texture2D;
		texDifGun.normal.background = Resources.Load ("texDifGun") as Texture2D;
		texDifGun.hover.background = Resources.Load ("texDifGun1") as Texture2D;
		texDifGun.active.background = Resources.Load ("texDifGun1") as Texture2D;
		targetPointer = (Texture)Resources.Load ("cursor", typeof(Texture));
		targetPointerRed = (Texture)Resources.Load ("red_cursor", typeof(Texture));
		clockBG = (Texture)Resources.Load ("clockBG", typeof(Texture));
		clockFG = (Texture)Resources.Load ("clockFG", typeof(Texture));
		texResume.normal.background = Resources.Load ("texResume") as Texture2D;
		texResume.hover.background = Resources.Load ("texResume1") as Texture2D;
		texResume.active.background = Resources.Load ("texResume1") as Texture2D;
		texRestart.normal.background = Resources.Load ("texRestart") as Texture2D;
		texRestart.hover.background = Resources.Load ("texRestart1") as Texture2D;
		texRestart.active.background = Resources.Load ("texRestart1") as Texture2D;
		texMenu.normal.background = Resources.Load ("texMenu") as Texture2D;
		texMenu.hover.background = Resources.Load ("texMenu1") as Texture2D;
		texMenu.active.background = Resources.Load ("texMenu1") as Texture2D;
		texBGPause = (Texture)Resources.Load ("game-paused-bg", typeof(Texture));
		texBGOver = (Texture)Resources.Load ("game-over-bg", typeof(Texture));
	}
	 

	public void Update(){
		// Needs both flags; a failed but unpaused game still runs the death check below.
		if (Global.isFailed && Global.isPause) {			
			return;
		}
		Transform theDude = GameObject.Find("Main Camera").transform;
		 
		if (isPause) { 
			return;
		}   

		if (!SPlayerProperties.GunMachine.GetComponent<Animation>().isPlaying && SelWeapon == WEAPON_GUN) {			
			float posiY = character.transform.position.y;
			Vector3 vecY = character.transform.position;
			vecY.y = posiY;
			character.transform.position=vecY;
		}
		// On death, SelWeapon 0 matches no branch in changeWeapon, so no weapon opens and isRL is
		// cleared. isPause then stops Update early, and OnGUI shows the game-over panel rather
		// than the pause menu, because the pause menu needs health above 0.
		if (SPlayerProperties.playerHealth <= 0) {			
			SelWeapon = 0;		
			changeWeapon();	
			isPause=true;
		}
	} 

	public void setHealthColor(int health){    
		// Thresholds are raw health. With OnGUI dividing by 5, 301 and up (shown as 60%) is green,
		// 151 to 300 is yellow and the rest is red.
		if (health > 300) {
			healthText.color = Color.green;
		}
		else if (health > 150) {
			healthText.color = Color.yellow;				
		}
		else {
			healthText.color = Color.red; 
		}
	}


	public void OnGUI() {                 
		if (Global.isFailed || Global.isPause) { 
			return;
		}
		// Unity can call OnGUI several times per frame, once per GUI event, so the raycast and the
		// checks below may run more than once per frame.
		checkTarget(); 
		if (Global.isFailed) {
			return;
		}
		int actualHealth=(int)Global.currentHealth;
		// Integer division, so 437 health shows as "Health:87%".
		healthText.text = "Health:"+ actualHealth/5 + "%";
		setHealthColor(actualHealth);
		
		if(Global.currentHealth > 0 && !Global.isPause){
			if (isDetech == false) {					
				Global.isPointed = false;
				// With no target, the shot force is 500; on a target it is left alone unless the
				// last hit was a head shot, which sets it to 60.
				Global.ForceShoot = 500f;
				// Normal crosshair at half the texture size, offset so it sits near screen centre.
				GUI.DrawTexture (new Rect ((SW/2 - (targetPointer.width/3.7f)), ((SH/2) - (targetPointer.height/3.4f)), targetPointer.width/2, targetPointer.height/2), targetPointer);
			} else {				
				if (Global.isLastHit){
					Global.isPointed = true;	
					if(Global.isHeadShoot)						
						Global.ForceShoot = 60;
				}

				// On a target, the red crosshair is drawn at quarter size and shifted by an eighth
				// of the texture so it stays centred.
				GUI.DrawTexture (new Rect (((SW/2 + (targetPointer.width/4)/2) - (targetPointer.width/3.7f)), ((SH/2 + (targetPointer.height/4)/2) - (targetPointer.height/3.4f)), targetPointer.width/4, targetPointer.height/4), targetPointerRed);
			} 
		} 
		if(SPlayerProperties.playerHealth <= 0  ){  
			GUI.DrawTexture (new Rect (  (SW * 0.2f), (SH * 0.2f), (SW * 0.6f), (SH * 0.6f)), texBGOver);
			// Restart loads scene 1 and Menu loads scene 0; Load is started first so the device
			// activity indicator spins during the load.
			if(GUI.Button (new Rect ((SW * 0.25f), (SH * 0.5f), (SW * 0.18f), (SH * 0.11f)),   string.Empty,texRestart) ){ 				
				StartCoroutine(Load());  
				Application.LoadLevel(1); 
			}
			if(GUI.Button (new Rect ((SW * 0.57f), (SH * 0.5f), (SW * 0.18f), (SH * 0.11f)), string.Empty,texMenu) ){ 
				StartCoroutine(Load());   
				Application.LoadLevel(0);
			}
		} 
		 
		 
		
		if(!isPause && !Global.isDialog){
			// Keeps the helicopter's sound on or off in line with the "Sound" preference, which is
			// stored as the text "True" or "False".
			if(GameObject.Find("Apache(Clone)") && ! GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled && PlayerPrefs.GetString("Sound") == "True")
			{
				GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled = true;
			}
			if(PlayerPrefs.GetString("Sound") == "False" && GameObject.Find("Apache(Clone)"))
			{				
				GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled = false;
			}
			
			// Outside zoom mode the slider is hidden and the view is reset to 25, the same value
			// zoom starts at, so entering zoom never jumps.
			if(isSnipper)
				zoomSlider.gameObject.SetActive(true);
			else{
				zoomSlider.gameObject.SetActive(false);
				GetComponent<Camera>().fieldOfView = 25;				
			}
			if(Input.GetMouseButton(0)){
				// Clearing istexFire makes the pressed fire image draw on this pass; the draw at
				// 298 sets it back, so the image reverts once the button is released.
				istexFire = false;				
				// Rate limit: with rateOfFire 0.1 and a press at 3.00 s, shots register again only
				// after 3.10 s.
				if(Time.time > rateOfFirePointer){
					Global.isShoot = true;  	
					rateOfFirePointer = Time.time + rateOfFire;
					Global.isFire = true;	
				}					
				
				if(SelWeapon == WEAPON_RL){
					// With no rockets left, each press plays at most one empty click per DFireTime
					// window; otherwise a rocket is fired once per window.
					if(counterRL <= 0){
						if(Time.time > DFireTime){
							DFireTime = (int)Time.time + 1;						
							if(PlayerPrefs.GetString("Sound") == "True")
							{
								AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);
							}							
						}						
					}
					else{
					if(Time.time > DFireTime){
						DFireTime = (int)Time.time + 1;
						StartCoroutine(CameraJerk());
					}
					}
				}
			} 
			if(!Global.isDialog){
				if(!istexFire){					
					istexFire = true;
					GUI.DrawTexture (new Rect ((SW-(SH * 0.35f)), (SH * 0.6f), (SH * 0.236f), (SH * 0.236f)), texFire1);
				} else {
					GUI.DrawTexture (new Rect ((SW-(SH * 0.35f)), (SH * 0.6f), (SH * 0.216f), (SH * 0.216f)), texFire);
				}
				Debug.Log ("Working");
 				if(GUI.Button (new Rect ((SW-(SH * 0.20f)), (SH * 0.45f), (SH * 0.128f), (SH * 0.128f)), string.Empty,texSnipper) ){ 	
					// Zoom cannot be toggled during the machine-gun reload lock.
					if(Time.time > timeReload){
						
 						 
						isSnipper = !isSnipper; 
						if(isSnipper ){
							GetComponent<Camera>().fieldOfView = 25;
							zoomSlider.value = 25;
							 
						}
						else{
							// Leaving zoom mode turns the map view back on.
							mapView.SetActive(true);
						}
					}
				}
			}
		}
  
		
		// The pause menu shows only while the player is alive and
		// CharacterEnemyAI.isCheckPointsClear is false; the helicopter sound is muted while it
		// shows.
		if(isPause && SPlayerProperties.playerHealth > 0 && !CharacterEnemyAI.isCheckPointsClear){
			print ("is pause");
			if(GameObject.Find("Apache(Clone)") )
			{
				GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled = false;
			}
			
			GUI.DrawTexture (new Rect ((SW * 0.2f), (SH * 0.2f), (SW * 0.6f), (SH * 0.6f)), texBGPause);
			if(GUI.Button (new Rect ((SW * 0.375f), (SH * 0.4f), (SW * 0.24f), (SH * 0.13f)),   string.Empty,texResume) ){ 
				// Resume clears only the pause flag; the next GUI pass returns to the normal HUD.
				isPause = false;
				isAdsPause = true;
			}
			if(GUI.Button (new Rect ((SW * 0.27f), (SH * 0.57f), (SW * 0.18f), (SH * 0.11f)),   string.Empty,texRestart) ){ 				
				StartCoroutine(Load());  
				isPause = false;
				Application.LoadLevel(1);
				isAdsPause = true;
			}
			if(GUI.Button (new Rect ((SW * 0.55f), (SH * 0.57f), (SW * 0.18f), (SH * 0.11f)), string.Empty,texMenu) ){ 
				StartCoroutine(Load());  
				isPause = false;
				Application.LoadLevel(0);
				isAdsPause = true;
			}
		}
	}
 
		
	public virtual IEnumerator CameraJerk (){  
		 
		if(SelWeapon == WEAPON_RL){
			// One rocket comes off the total before the rocket is spawned at the launcher model's
			// pose. It is then pushed along this object's forward direction with a force of 1800.
			counterRL--;
			prefebRLPartical.gameObject.SetActive(true);
 				prefebRL = Instantiate(rlRocket, rlRocket.transform.position, rlRocket.transform.rotation);		 
		prefebRL.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(new Vector3(0, 0, 1800)));  
			
			if(rlGunBurst > 0){
				
				if(PlayerPrefs.GetString("Sound") == "True")
					AudioSource.PlayClipAtPoint(RLFireSound, transform.position);
				// Sets the character's height to this object's height plus 0.05 when the shot goes
				// off.
				var posY = transform.position.y+0.05f;
				var vecY = character.transform.position;
				vecY.y = posY;				
				character.transform.position = vecY;				
				rlGunBurst--;  	
				// checkHit raycasts at the moment of firing and plays the impact after its own
				// delays.
				StartCoroutine(checkHit());					
			} 
			// The launcher holds one round, so after any shot this runs: it hides the model,
			// reloads, and shows the model again a second later.
			if(rlGunBurst <= 0){
				rlRocket.gameObject.SetActive(false); 
				ReloadWeapon(); 
				yield return new WaitForSeconds(1);
				rlRocket.gameObject.SetActive(true);  
			}
			// Checked after the one-second wait, so once the last rocket is fired the model stays
			// hidden.
			if(counterRL == 0)
				rlRocket.gameObject.SetActive(false); 
		} 
	}
		
	public virtual void ReloadWeapon(){	
		if(SelWeapon == WEAPON_GUN){	
			if(PlayerPrefs.GetString("Sound") == "True")
			{
				AudioSource.PlayClipAtPoint(ReloadSound, transform.position); 
			}
			SPlayerProperties.GunMachine.GetComponent<Animation>().Play("Reload");			
			// The lock ends at a whole second: reloading at 12.6 s gives 16, which is about 3.4 s
			// of lock.
			timeReload = (int)(Time.time + 4);  	
			isReloadSec = true; 
			countReload -=30;
			playerGunBurst = 30;
		}
		if(SelWeapon == WEAPON_TT){   
			SPlayerProperties.GunTT.GetComponent<Animation>().Play("TTReload");
			
 			DplayerGunBurst = 8;
		}
		if(SelWeapon == WEAPON_RL){
			prefebRLPartical.gameObject.SetActive(false);
			rlGunBurst = 1;
    	}
	}
	
	public virtual void checkTarget(){ 
		// Cleared first, so a miss leaves an empty hit rather than the previous target.
		hit = default(RaycastHit);	
	Vector3 ScreenPosition = new Vector3(Screen.width*0.465f, Screen.height*0.55f, Screen.width*0.465f);
	Ray ray = Camera.main.ScreenPointToRay(ScreenPosition); 
	// Casts from this object's position along its forward axis with no distance limit, hitting
	// only layers in layerMask.
	if (Physics.Raycast(transform.position,transform.forward, out hit,Mathf.Infinity, layerMask.value)){    
			// These four enemy tags and Container count as targets and turn the crosshair red.
			if (hit.collider.gameObject.tag == "Enemy" || hit.collider.gameObject.tag == "Enemy1" || hit.collider.gameObject.tag == "Enemy4" || hit.collider.gameObject.tag == "Enemy2" || hit.collider.gameObject.tag == "Container"){
				  isDetech = true;		 
				// An Enemy2 target enables the animator and plays "RL_animation" once on enabling.
				// animator1 is shown only when Global.checkPoint is not 0; any other target or a
				// miss turns both off.
				if(hit.collider.gameObject.tag == "Enemy2"){
					if(!animator1.activeSelf && Global.checkPoint != 0)
						animator1.SetActive(true);
					
					if(!animator.enabled){
						
						animator.enabled = true;	
						animator.Play("RL_animation");
					}
				} else {
					if(animator1.activeSelf)
						animator1.SetActive(false);
					
					if(animator.enabled)
						animator.enabled = false;
				}
				
				// A head shot is a hit on an object named "head". Global.isHeadShoot changes only
				// on targets, so after a miss it keeps its last value.
				if (hit.collider.gameObject.name == "head")
					Global.isHeadShoot = true;
				else
					Global.isHeadShoot = false; 
			} else {
				isDetech = false;
				if(animator.enabled)
					animator.enabled = false;
				
				if(animator1.activeSelf)
					animator1.SetActive(false);
			}
		} else {
			isDetech = false;
			if(animator.enabled)
				animator.enabled = false;
			
			if(animator1.activeSelf)
				animator1.SetActive(false);
		}
	}
	
	/// <summary>
	/// hit is kept here, apart from the field that checkTarget resets on each GUI pass, so the tag
	/// checks after the delays read what the rocket was fired at.
	/// </summary>
	public virtual IEnumerator checkHit(){  
		RaycastHit hit;
		var ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		
		// With nothing in the ray, no blast sound or explosion is produced.
		if (!Physics.Raycast(transform.position,transform.TransformDirection(Vector3.forward), out hit,Mathf.Infinity, layerMask.value))  
			yield break;
		
		if(SelWeapon == WEAPON_RL){
			GameObject explosion = null;
			// A 0.7 s wait before any impact effect plays.
			yield return new WaitForSeconds(0.7f);		
			// Enemies get only the blast sound, after a further 0.2 s; no explosion object is
			// spawned here.
			if(hit.collider.tag == "Enemy1" || hit.collider.tag == "Enemy") {
				yield return new WaitForSeconds(0.2f);
				if(PlayerPrefs.GetString("Sound") == "True")
					AudioSource.PlayClipAtPoint(blastFireSound, transform.position);   
				
			}
			else if (hit.collider.name == "Military_gate1" || hit.collider.name == "Military_gate2"){
				yield return new WaitForSeconds(0.5f);
				if(PlayerPrefs.GetString("Sound") == "True")
					AudioSource.PlayClipAtPoint(blastFireSound, transform.position);
				explosion = Instantiate(prefabExplosion, hit.point, transform.rotation);
				Destroy(explosion, 2);
				Destroy(prefebRL);
				if(hit.collider.name != "Terrain" && hit.collider.tag != "Untagged")
					Destroy(hit.collider.gameObject);
			}
			else if(hit.collider.tag == "Tower" ||  hit.collider.tag == "Untagged" || (hit.collider.tag == "Terrain")){
				explosion = Instantiate(prefabExplosion, hit.point,  transform.rotation);				
				if(PlayerPrefs.GetString("Sound") == "True")
					AudioSource.PlayClipAtPoint(blastFireSound, transform.position); 
				Destroy(explosion, 2);
				Destroy(prefebRL);
				
				
			}
		}
	}
	
	void setCurrentWeapon(){
		// A missing key counts as 2, the machine gun, as in Start. Each branch lists the two
		// weapons that are not current, in ascending order.
		if(PlayerPrefs.GetInt("SelectedGun")==1){
			currentWeaponImage[0].gameObject.SetActive(true);
			// imageList is indexed by weapon id minus one, so with the pistol current the list
			// shows ids 2 and 3.
			listWeaponImage[0].sprite=imageList[1];
			listWeaponImage[1].sprite=imageList[2];
			weaponIndexText[0].text=2+"";
			weaponIndexText[1].text=3+"";
		}
		if(PlayerPrefs.GetInt("SelectedGun",2)==2){
			currentWeaponImage[1].gameObject.SetActive(true);
			listWeaponImage[0].sprite=imageList[0];
			listWeaponImage[1].sprite=imageList[2];
			weaponIndexText[0].text=1+"";
			weaponIndexText[1].text=3+"";
		}
		if(PlayerPrefs.GetInt("SelectedGun")==3){
			currentWeaponImage[2].gameObject.SetActive(true);
			listWeaponImage[0].sprite=imageList[0];
			listWeaponImage[1].sprite=imageList[1];
			weaponIndexText[0].text=1+"";
			weaponIndexText[1].text=2+"";
		}
	}
	
	public virtual void weaponBtnScript(){
		// The animator and its object are enabled first so Play takes effect even if they were
		// switched off.
		weaponAnimator.enabled=true;	
		weaponAnimator.gameObject.SetActive(true);	
		if(!weaponList){
			weaponList=!weaponList;
			weaponAnimator.Play("weapon_dialog_in");
		}else{
			weaponList=!weaponList;
			weaponAnimator.Play("weapon_dialog_out");
		}
	}
	
	public virtual void weapon1Script(){	
		// The menu closes and weaponList flips before the lock check, so a refused choice still
		// closes the menu.
		weaponAnimator.Play("weapon_dialog_out");	
		weaponList=!weaponList;
		// During the reload lock changeWeapon refuses the pistol and machine gun, so the choice
		// and the menu stay as they are.
		if(int.Parse(weaponIndexText[0].text) != WEAPON_RL && Time.time <= timeReload)
			return;
		currentWeaponImage[0].gameObject.SetActive(false);
		currentWeaponImage[1].gameObject.SetActive(false);
		currentWeaponImage[2].gameObject.SetActive(false);
		// Slot text "3" shows currentWeaponImage[2], the launcher icon.
		currentWeaponImage[int.Parse(weaponIndexText[0].text)-1].gameObject.SetActive(true);
		SelWeapon=int.Parse(weaponIndexText[0].text);
		changeWeapon();		
		PlayerPrefs.SetInt("SelectedGun",int.Parse(weaponIndexText[0].text));
		PlayerPrefs.Save();
		int k=0;
		// Rebuilds the two list slots from the weapons not chosen. Choosing 3 gives imageList[0]
		// and [1], with texts "1" and "2".
		for(int j=0;j<currentWeaponImage.Length;j++){
			if(j!=int.Parse(weaponIndexText[0].text)-1){
				listWeaponImage[k].sprite=imageList[j];
				k++;
			}
		}
		
		k=0;
		int index=int.Parse(weaponIndexText[0].text)-1;
		for(int i=0;i<currentWeaponImage.Length;i++){
			if(i!=index){					
				weaponIndexText[k].text=(i+1)+"";					
				k++;
			}
		}
	}
	
	
	public virtual void weapon2Script(){	
		weaponAnimator.Play("weapon_dialog_out");	
		weaponList=!weaponList;
		// Same as weapon1Script but reads the second menu slot; the launcher is never refused
		// during the reload lock.
		if(int.Parse(weaponIndexText[1].text) != WEAPON_RL && Time.time <= timeReload)
			return;
		currentWeaponImage[0].gameObject.SetActive(false);
		currentWeaponImage[1].gameObject.SetActive(false);
		currentWeaponImage[2].gameObject.SetActive(false);
		currentWeaponImage[int.Parse(weaponIndexText[1].text)-1].gameObject.SetActive(true);
		SelWeapon=int.Parse(weaponIndexText[1].text);
		changeWeapon();
		PlayerPrefs.SetInt("SelectedGun",int.Parse(weaponIndexText[1].text));
		PlayerPrefs.Save();
		int k=0;
		for(int j=0;j<currentWeaponImage.Length;j++){
			if(j!=int.Parse(weaponIndexText[1].text)-1){
				listWeaponImage[k].sprite=imageList[j];
				k++;
			}
		}
		
		k=0;
		int index=int.Parse(weaponIndexText[1].text)-1;
		for(int i=0;i<currentWeaponImage.Length;i++){
			if(i!=index){					
				weaponIndexText[k].text=(i+1)+"";					
				k++;
			}
		}
	}	
	
	public virtual void changeWeapon(){	
		// Cleared first, so isRL is true only when the launcher is selected.
		isRL=false;
		// The launcher switches without checking the reload lock; the pistol and machine gun wait
		// for it to end.
		if(SelWeapon == WEAPON_RL){
			pistorlAnimator.Play("pistol_close_animation");
			rifleAnimator.Play("close_animation");
			// Each branch plays the close animations of the other two weapons, then swaps the
			// objects after 1.1 s.
			StartCoroutine(waitApplyRLAnimation(1.1f));
			PlayerPrefs.SetInt("SelectedGun",3);
			PlayerPrefs.Save();
			isRL = true;				
		}
		if(SelWeapon == WEAPON_GUN && (Time.time > timeReload)){			
			pistorlAnimator.Play("pistol_close_animation");
			rlAnimator.Play("rl_out_animation");
			PlayerPrefs.SetInt("SelectedGun",2);
			PlayerPrefs.Save();			
			StartCoroutine(waitApplyRifleAnimation(1.1f));
		} 
		if(SelWeapon == WEAPON_TT && (Time.time > timeReload)){
			rifleAnimator.Play("close_animation");
			rlAnimator.Play("rl_out_animation");
			PlayerPrefs.SetInt("SelectedGun",1);
			PlayerPrefs.Save();
			StartCoroutine(waitApplyPistolAnimation(1.1f));
		}
	}
	
	public virtual IEnumerator waitApplyRifleAnimation(float waitTime){
		yield return new WaitForSeconds(waitTime);		
		// Points Global.gunHitPoint at the machine gun, shows it and hides the pistol and
		// launcher.
		Global.gunHitPoint = SPlayerProperties.GunMachine;
		SPlayerProperties.GunMachine.SetActive(true);
		
		SPlayerProperties.GunTT.SetActive(false);
		SPlayerProperties.RL.SetActive(false);
	}
	
	public virtual IEnumerator waitApplyPistolAnimation(float waitTime){
		yield return new WaitForSeconds(waitTime);
		Global.gunHitPoint = SPlayerProperties.GunTT;
		SPlayerProperties.GunMachine.SetActive(false);
		SPlayerProperties.RL.SetActive(false);
		SPlayerProperties.GunTT.SetActive(true);		
	}
	
	public virtual IEnumerator waitApplyRLAnimation(float waitTime){
		yield return new WaitForSeconds(waitTime);
		Global.gunHitPoint = SPlayerProperties.GunTT;
		SPlayerProperties.GunMachine.SetActive(false);
		SPlayerProperties.GunTT.SetActive(false);
		// The value left in Global.gunHitPoint is the launcher, set just before it is shown.
		Global.gunHitPoint = SPlayerProperties.RL;
		SPlayerProperties.RL.SetActive(true);
	}
	
	public virtual void replayBtnScirpt(){	
		// Restores normal time and resets Global to its defaults before loading scene 0.
		Time.timeScale=1;
		Global.loadDefluatValue();
		Application.LoadLevel(0);
	}
	
	public virtual void sliderValueChange(){		
						
		// The zoom level is the camera's field of view, which the slider sets directly.
		GetComponent<Camera>().fieldOfView=zoomSlider.value;
	}
	
	public virtual void onPointerEnterInSlider(){
		// Mouse look is off while the pointer is over the slider, so dragging it does not turn the
		// view; the exit handler turns it back on.
		GetComponent<MouseLook>().enabled=false;
	}
	
	public virtual void onPointerEixtInSlider(){
		GetComponent<MouseLook>().enabled=true;
	}
	
	public virtual IEnumerator Load() {
		// Shows the large activity indicator on handheld devices; callers start this and then load
		// a level at once.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}   
	
	public void Main() {}
}
