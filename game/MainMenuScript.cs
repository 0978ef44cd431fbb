/*
 * Drives the main menu. It reveals the buttons in btns one at a time, cycles four sound effects
 * while sound is on, and swaps the settings, exit and menu panels from button callbacks. The sound
 * and ad choices come from the PlayerPrefs strings "Sound" and "RemoveAd". setSound rereads
 * "Sound" every frame, while the listener volume is set only at Start.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour
{
		
		/// <summary>
		/// Position in the four-clip cycle, from 0 to 3. It is static, so the cycle resumes where
		/// it stopped when the menu scene loads again.
		/// </summary>
		public static int playIndex = 0;

		
		public GameObject settingDialog;
		public GameObject exitDialog;

		public GameObject gameMenu;
		public GameObject removeAdBtn;
		public GameObject[] btns;
		
		public AudioClip explosion, fire, mg, enemy_hit;
		
		/// <summary>
		/// Looked up only while ads have not been removed, and stays null when no AdController
		/// object exists.
		/// </summary>
		AdController ads;
		int index;

		// Use this for initialization
		void Start ()
		{
				setAnimation ();
				if (PlayerPrefs.GetString ("RemoveAd", "no").Equals ("no")) {
						GameObject adController = GameObject.Find ("AdController");
						if (adController) {
								ads = adController.GetComponent<AdController> ();
						}
				}

				guiSound ();
		}

		void guiSound ()
		{
				if (PlayerPrefs.GetString ("Sound", "True") == "True") {
						AudioListener.volume = 1;
				} else {
						AudioListener.volume = 0;
					
				}	

				// Hides the remove-ad button once removal has been saved as "yes".
				if (PlayerPrefs.GetString ("RemoveAd", "no").Equals ("yes")) {
						removeAdBtn.SetActive (false);
				}
		}
		
		void setAnimation ()
		{
				StartCoroutine (playAnimation (0.6f));
		}
		
		/// <summary>
		/// Waits 0.6 seconds before each button and activates one button per wait. Because index is
		/// a field, the reveal ends once every button is shown.
		/// </summary>
		IEnumerator playAnimation (float waitTime)
		{	
				while (index < btns.Length) {
						yield return new WaitForSeconds (waitTime);
						btns [index].SetActive (true);
						index++;
				}
				
		}
		
		
		// Update is called once per frame
		void Update ()
		{	
				setSound ();
			
				// Escape opens the exit dialog and hides the menu, unless the settings dialog is
				// already showing.
				if (Input.GetKeyDown (KeyCode.Escape) && !settingDialog.activeSelf) {
						
						exitDialog.SetActive (true);
						gameMenu.SetActive (false);
				}
				
				
		}	

		void setSound ()
		{
				// A new clip is chosen only after the previous one stops, so the clips play back
				// to back: explosion, fire, mg, enemy_hit, then explosion again.
				if (PlayerPrefs.GetString ("Sound", "True") == "True" && !GetComponent<AudioSource>().isPlaying) {
						if (playIndex == 0) {
								GetComponent<AudioSource>().clip = explosion;
								GetComponent<AudioSource>().Play ();
								playIndex += 1;
						} else if (playIndex == 1) {
								GetComponent<AudioSource>().clip = fire;
								GetComponent<AudioSource>().Play ();
								playIndex += 1;
						} else if (playIndex == 2) {
								GetComponent<AudioSource>().clip = mg;
								GetComponent<AudioSource>().Play ();
								playIndex += 1;
						} else if (playIndex == 3) {
								GetComponent<AudioSource>().clip = enemy_hit;
								GetComponent<AudioSource>().Play ();
								playIndex = 0;
						
						}
				}
		}

		public void callScene (int index)
		{
				Application.LoadLevel (index);
		}

		public void playBtnScirpt ()
		{
		}

		public void moreBtnScirpt ()
		{
				
				if (PlayerPrefs.GetString ("Sound", "True") == "True") {
						GetComponent<AudioSource>().Play ();
				}
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Game+Studio");
		}
		
		public void rateBtnScirpt ()
		{
				
				if (PlayerPrefs.GetString ("Sound", "True") == "True") {
						GetComponent<AudioSource>().Play ();
				}
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.commando.game");
		}

		public void settingBtnScirpt ()
		{
				
				if (PlayerPrefs.GetString ("Sound", "True") == "True") {
						GetComponent<AudioSource>().Play ();
				}
				// The settings dialog replaces the menu panel, and Escape is ignored while it
				// shows.
				settingDialog.SetActive (true);
				gameMenu.SetActive (false);	
		}

		IEnumerator waitForAudio ()
		{
				yield return new WaitForSeconds (1.3f);
				exitDialog.SetActive (false);
		}

		public void yesBtnScript ()
		{
				Application.Quit ();
		}

		public void noBtnScript ()
		{
				// Restores the menu panel that the Escape handler hid.
				gameMenu.SetActive (true);
				exitDialog.SetActive (false);
		}
	

	
}
