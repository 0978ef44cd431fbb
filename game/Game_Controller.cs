/*
 * Runs level progression from shared Global state. Update raises Global.checkPoint from 0 to 5 as
 * Global.totEnemy reaches each stage's kill count. Each step opens that stage's gates, or at
 * checkpoint 4 shows the helicopter objects. It then resets the count and reopens the info dialog
 * for the new checkpoint. A camera handover runs as the player nears the helicopter.
 * closeBtnScript, the skip button and the weapon dialog buttons are UI callbacks that hand control
 * back or switch guns.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


	public class Game_Controller : MonoBehaviour {

	public GameObject[] stage1Gate;
	public GameObject[] stage2Gate;
	public GameObject[] stage3Gate;
	public GameObject[] stage4Gate;
	public GameObject[] levelStage;
	public GameObject[] heliCopterObj;
	public GameObject[] checkPoints;


	public GameObject checkPointDialog;
	public GameObject audioObj;
	public GameObject infoDialog;
	public GameObject player, heli;
	public GameObject menuGUI;
	public GameObject skipObj;
	public GameObject weaponDialog;
	public GameObject cWeapon;
	public GameObject weaponList;
	public GameObject loadGun;

	public Camera cam1,cam2;

	public Texture image;

	private bool runOnce;

	 bool isShow;

	/// <summary>
	/// Kill counts, checked in Update against Global.totEnemy: outerEnemy at checkpoint 0,
	/// stage1Enemy at 1, stage2Enemy at 2, stage3Enemy at 3 and stage4Enemy at 4.
	/// </summary>
	int outerEnemy=2, stage1Enemy=30, stage2Enemy=10, stage3Enemy=9, stage4Enemy=22, heliStage=4;

	public delegate void ClickAction ();
	public static event ClickAction OnClicked;

	void Start()
	{
		Global.totEnemy=0;
		// The saved "Gun" value plus one picks the cWeapon child to show, so with nothing saved
		// child 2 is shown.
		LoadWeaponGui(PlayerPrefs.GetInt("Gun",1)+1);
		setInfoDialog();
		Global.isControl=true;
	}

	void setInfoDialog()
	{
		loadGun.SetActive(false);
		infoDialog.SetActive(true);
		for (int i=0; i<checkPoints.Length; i++) {
			checkPoints [i].SetActive (false);
		}
		Global.isDialog = true;
		menuGUI.SetActive(false);
		Global.isFire = false;
		// Needs checkPoints to have an entry at index Global.checkPoint, which Update raises as
		// high as 5.
		checkPoints [Global.checkPoint].gameObject.SetActive (true);
	}

	void Update() 
	{
		if (player != null && heli != null)
		{
			// Within 50 units the view moves to cam2; the cam1 check makes this switch happen
			// once.
			if (Vector3.Distance(player.transform.position,heli.transform.position) < 50 && cam1.gameObject.active)
			{
				cam1.gameObject.SetActive(false);
				cam2.gameObject.SetActive(true);
			}
			
			// Within 7 units the approach ends: cam2 and the helicopter are destroyed after one
			// second and player control and the menu return.
			if (Vector3.Distance(player.transform.position, heli.transform.position) < 7 && cam2.gameObject.active)
			{
				cam2.gameObject.SetActive(false);
				Destroy(cam2.gameObject, 1);
				player.gameObject.SetActive(true);
				menuGUI.SetActive(true);
				Destroy(heli,1);
				skipObj.SetActive(false);
				setInfoDialog();
			}
		}

		setSound();

		// Example: 2 kills at checkpoint 0 open the stage 1 gates and move to checkpoint 1.
		// Resetting the count to 0 keeps the 30-kill check below from firing in the same frame.
		if(Global.totEnemy >=outerEnemy && Global.checkPoint == 0)
		{
			for(int i = 0; i<stage1Gate.Length; i++)
			{
				Destroy(stage1Gate[i]);
			}
			Global.isEnemyHit = true;
			Global.totEnemy = 0;
			Global.checkPoint++;
			setInfoDialog();
		}

		if(Global.totEnemy >=stage1Enemy  && Global.checkPoint == 1)
		{
			for(int i = 0; i<stage2Gate.Length; i++)
			{
				Destroy(stage2Gate[i]);
			}
			Global.checkPoint++;
			setInfoDialog();
			Global.totEnemy = 0;
		}

		if(Global.totEnemy >=stage2Enemy  && Global.checkPoint == 2)
		{
			for(int i = 0; i<stage3Gate.Length; i++)
			{
				Destroy(stage3Gate[i]);
			}
		
			Global.checkPoint++;
			setInfoDialog();
			Global.totEnemy = 0;
		}

		if(Global.totEnemy >= stage3Enemy  && Global.checkPoint == 3)
		{
			for(int i = 0; i<stage4Gate.Length; i++)
			{
				Destroy(stage4Gate[i]);
			}
			// Here setInfoDialog runs before the increment, so the dialog activates checkPoints[3]
			// rather than checkPoints[4].
			setInfoDialog();
			Global.checkPoint++;
			Global.totEnemy = 0;
		}  

		if(Global.totEnemy >=heliStage  && Global.checkPoint == 5)
		{
		}

		// At checkpoint 4, 22 kills show the helicopter objects instead of destroying gates, and
		// the checkpoint becomes 5.
		if(Global.totEnemy >= stage4Enemy  && Global.checkPoint == 4)
		{ 
			foreach(GameObject obj in heliCopterObj)
			{
				obj.SetActive(true);

			}

			setInfoDialog();
			Global.checkPoint++;
			Global.totEnemy = 0;
		}
	}

	public void weaponBtnScript()
	{
		// isShow records whether the dialog is shown. Each press flips it and queues the matching
		// animation, while the dialog object stays active.
		isShow = !isShow;
		weaponDialog.SetActive (true);
		checkGunPurchase ();
		if (isShow) {
			weaponDialog.GetComponent<Animation> ().PlayQueued ("weapon_dialog_in");
		} else {
			weaponDialog.GetComponent<Animation> ().PlayQueued ("weapon_dialog_out");
		}
	}

	public void checkGunPurchase()
	{
		for(int i = 1;i<weaponList.transform.childCount;i++)
		{
			string v = "yes";
			if(v.Equals("no"))
			{
				Image img = weaponList.transform.GetChild(i).GetChild(0).gameObject.GetComponent<Image>();
				if(img)
				{
					img.color = new Color32(107,107,107,255);

				}
			}
		}
	}

	public void selectGunScript(int gun)
	{
		string v = "yes";
		if(!v.Equals("no") || gun == 1)
		{
			// Clearing isShow makes the next weaponBtnScript press play the "in" animation again.
			isShow = false;
			weaponDialog.GetComponent<Animation> ().PlayQueued ("weapon_dialog_out");
			LoadWeaponGui(gun);
			Global.gunIndex = gun;
			Global.changeWeapon();
		}
	}

	public void LoadWeaponGui(int index)
	{
		// Hides every child and then shows only the one at index, which must be below childCount.
		for(int i = 0;i<cWeapon.transform.childCount;i++)
		{
			cWeapon.transform.GetChild(i).gameObject.SetActive(false);
		}

		cWeapon.transform.GetChild(index).gameObject.SetActive(true);
	}


	void setSound()
	{
		// A missing "Sound" key counts as on; Update calls this every frame.
		if(PlayerPrefs.GetString("Sound","True") == "True")
		{
			audioObj.SetActive(true);
		}
		else
		{
			audioObj.SetActive(false);
		}
	}

	IEnumerator waitForDialog()
	{
		yield return new WaitForSeconds (1f);
	}

	IEnumerator dialbeDialog()
	{
		yield return new WaitForSeconds (4f);
		// Hides the checkpoint dialog four seconds after the coroutine starts.
		checkPointDialog.SetActive (false);
	}





	public void closeBtnScript()
	{
		// Checkpoint n enables levelStage[n-1]. For example, checkpoint 1 enables levelStage[0],
		// and at checkpoint 0 no stage is enabled.
		if (Global.checkPoint > 0 &&Global.checkPoint <= levelStage.Length) {
			levelStage [Global.checkPoint-1].SetActive (true);	
		}
		infoDialog.SetActive (false);
		Global.isDialog = false;	
		loadGun.SetActive(true);	
		menuGUI.SetActive(true);

	}

	public void skipBtnScript()
	{
		// Does the same work as the 7-unit arrival in Update, but destroys cam2 and the helicopter
		// at once instead of after one second.
		cam2.gameObject.SetActive(false);
		Destroy(cam2.gameObject);
		player.gameObject.SetActive(true);
		menuGUI.SetActive(true);
		Destroy(heli);
		skipObj.SetActive(false);
		setInfoDialog();
	}
	public void enableControl()
	{
		Global.isControl=true;
	}
	public void disableControl()
	{
		Global.isControl=false;
	}
}
