using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop screen. PlayerPrefs key "Gun" holds the selected index, "Gun" plus an index holds "yes"
/// once that gun is bought, and "Cash" holds the balance.
/// </summary>
public class TruckScript : MonoBehaviour {
	public GameObject[] guns;   //gun objects
	public GameObject noCashDialog ;  //dialog pops up when not enough cash
	public GameObject buyCarDialog ;  //dialog pops up when you are buying a car
	public GameObject gunObjs ;
	private int gunIndex;   //current any gunindex
	public Text cashText; // cash text
	public Text priceText ;  //  price text
									 //Slider
	public Slider rangeSlider;
	public Slider damageSlider;
	public Slider shotSlider;
	public Slider accuraySlider;
	public Image lockImage;
	public Image buyImage ;
	int nitro;
	/// <summary>
	/// All six arrays are indexed by gunIndex and need at least as many entries as guns. Prices
	/// passed to buyCar must parse as integers.
	/// </summary>
	private string[] price = {"Free" , "100000" , "150000" , "300000" , "400000" };//prices of guns
	private string[] name = {"M9" , "m1014" , "M320" , "Mp5k" , "UMP" }; //gum names
	private int[] range = {1,2,3,3,3};
	private int[] damage = {1,1,2,3,3};
	private int[] shots = {1,1,1,2,3};
	private int[] accuracy = {1,2,2,3,3};



	private AdController ads;
	public Purchaser store;


	// Use this for initialization
	void Start () {
		//this get gunIndex from playerprefs
		gunIndex = PlayerPrefs.GetInt ("Gun", 0);
		//sets the gunIndex to visible
		guns [gunIndex].SetActive (true);
		//this gets cash from playerprefs
		cashText.text = "" + PlayerPrefs.GetInt ("Cash" , 0);
		//THIS SETS LOCK IMAGE
		setLockImage ();

		//Sound&music
		string state = PlayerPrefs.GetString("Sound", "True");
		if(state.Equals("True")){
			
			AudioListener.volume = 1f ; //unmutes the sound
		}
		else{ 
			
			AudioListener.volume = 0f ;
		}
		//ads
		string removeAd = PlayerPrefs.GetString ("RemoveAd", "no");
		// ads is set only while ads are not removed and an AdController exists. Callers check it
		// before use.
		if(removeAd.Equals("no")){
			GameObject controller = GameObject.Find("AdController");
			if(controller){
				ads = controller.GetComponent<AdController>();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Back closes whichever dialog is open and restores the gun view. With no dialog open it
		// returns to scene 0.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (noCashDialog.activeSelf) {
				noCashDialog.SetActive (false);
				gunObjs.SetActive (true);
			} else if (buyCarDialog.activeSelf) {
				buyCarDialog.SetActive (false);
				gunObjs.SetActive (true);
			} else {
				Application.LoadLevel (0);
			}
		}
	}

	//if gun is purchased hide lock image and gun price
	//if gun is not purchased show lock image and gun price
	private void setLockImage(){
		string gunBought = PlayerPrefs.GetString ("Gun" + gunIndex, "no");
		// Gun 0 always counts as owned, whatever its saved flag says.
		if (gunBought.Equals ("yes") || gunIndex == 0) {

			lockImage.gameObject.SetActive (false);
			priceText.gameObject.transform.parent.gameObject.SetActive (false);
			buyImage.gameObject.transform.parent.gameObject.SetActive (false);
		} else {
			buyImage.gameObject.transform.parent.gameObject.SetActive (true);
			lockImage.gameObject.SetActive (true);
			priceText.gameObject.transform.parent.gameObject.SetActive (true);
			priceText.text = "" + price [gunIndex];
		}

		// Stats update for every gun, owned or not.
		rangeSlider.value = range [gunIndex];
		damageSlider.value = damage [gunIndex];
		shotSlider.value = shots [gunIndex];
		accuraySlider.value = accuracy [gunIndex];

	}

	public void nextBtnScript(){
		//some sound
		gameObject.GetComponent <AudioSource>().Play();
		//after next gun button is pushed hide every gun
		if (gunIndex < guns.Length -1) {
			// All guns are hidden first so that only the new index stays active.
			resetPosition ();
			gunIndex++;
			GameObject gun = guns[gunIndex];
			gun.SetActive(true);
			setLockImage();
			
		} else {
			resetPosition ();
			gunIndex = 0;
			GameObject gun = guns[gunIndex];
			gun.SetActive(true);
			setLockImage();
		}
	}

	public void preBtnScript(){
		//some sounds
		gameObject.GetComponent <AudioSource>().Play();
		//same code as nextbtn, but move gun in prev direction
		if (gunIndex >0) {
			resetPosition ();
			gunIndex--;
			GameObject gun = guns[gunIndex];
			gun.SetActive(true);
			setLockImage();
		} else {
			resetPosition ();
			gunIndex = guns.Length - 1;
			GameObject gun = guns[gunIndex];
			gun.SetActive(true);
			setLockImage();
		}
	}
	// playbtn starts game if gun is purchased
	public void playBtnScript(){
		string gunBought = PlayerPrefs.GetString ("Gun" + gunIndex, "no");
		if (gunBought.Equals ("yes") || gunIndex == 0) {
			// The scene loads at the end of the frame, so the sound, save and interstitial below
			// still run.
			Application.LoadLevel(2);
			//play some fire sound
			gameObject.GetComponent <AudioSource>().Play();
			//this saves the selected gun index
			PlayerPrefs.SetInt("Gun", gunIndex);
			//this calls interstitial add
			if(PlayerPrefs.GetString("RemoveAd", "no").Equals("no") && ads){
				ads.showInterstitial();
			}
		}
	}
	//this hides all guns
	private void resetPosition(){
		for (int i = 0; i < guns.Length; i++) {
			guns[i].SetActive(false);
		}
	}

	private void buyCar(){
		string gunBought = PlayerPrefs.GetString ("Gun" + gunIndex, "no");
		if (gunBought.Equals ("no") || gunIndex != 0) {
	    //gets cash and check to see if it is less than gun price
		int cash = PlayerPrefs.GetInt ("Cash", 0);
			// Cash is deducted only when it covers the price, e.g. 120000 buying gun 1 at 100000
			// leaves 20000.
			if (cash >= int.Parse (price [gunIndex])) {
				PlayerPrefs.SetString ("Gun" + gunIndex, "yes");
				cash -= int.Parse (price [gunIndex]);
				PlayerPrefs.SetInt ("Cash", cash);
				cashText.text = "" + cash;
				lockImage.gameObject.SetActive (false);
				priceText.gameObject.transform.parent.gameObject.SetActive(false);
				gunObjs.SetActive(true);
			} else {
				//if there isn't enough cash show the no cash dialog
				gunObjs.SetActive(false);
				// The gun view stays hidden until Escape or cancel closes this dialog.
				noCashDialog.SetActive (true);
			}
		}
	}

	public void getCashFromStore () {
		//buy cash
		store.BuyGun (gunIndex);
	}
	//if user bought the car
	public void okBtnScript(){
		// buyCar runs first and may open noCashDialog in place of closing quietly.
		buyCar ();
		buyCarDialog.SetActive (false);
		
	}
	//if user is not willing to buy the car
	public void cancelBtnScript(){
		string gunBought = PlayerPrefs.GetString ("Gun" + gunIndex, "no");
		// Any saved value other than "no" counts as bought here.
		if (!gunBought.Equals ("no")) {
			gunObjs.SetActive(true);
			noCashDialog.SetActive (false);
			lockImage.gameObject.SetActive (false);
			priceText.gameObject.transform.parent.gameObject.SetActive(false);
			gunObjs.SetActive(true);
		} else {
			gunObjs.SetActive(true);
			noCashDialog.SetActive (false);
		}
	}
	//sets sound while gun is purchased
	public void buygunscript(){
		gameObject.GetComponent <AudioSource>().Play();
		// if gun is not bought and if it is not the gun index 0,  setActive(false) and buycardialog( dialog that said if user is that buying the car or not) == setactive(true)
		string gunBought = PlayerPrefs.GetString ("Gun" + gunIndex, "no");
		// Only an unbought gun other than 0 opens the confirm dialog.
		if (gunBought.Equals ("no") && gunIndex != 0) {
			gunObjs.SetActive(false);
			buyCarDialog.SetActive (true);
		}
	}

	public void menuBtnScript(){
		Application.LoadLevel (0);
		gameObject.GetComponent <AudioSource>().Play();
		// if ads are not removed show interstitial
		if(PlayerPrefs.GetString("RemoveAd", "no").Equals("no") && ads){
			ads.showInterstitial();
		}
	}

}
