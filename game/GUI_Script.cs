using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

/// <summary>
///  Script which handles GUI.
/// Main Menu,Main Game interface(Score,Cash,Health ammo etc),Pause and Game over scene.
/// </summary>
public class GUI_Script : MonoBehaviour
{
    public Image healthBar;

    public Text scoreText;//In the <Text> you can store your string or number variable. Score will be display in the same.
    public  Text bScoreText;//In the <Text> you can store your string or number variable.Highest score will be display in the same.
    public Text healthText;
    public Text cashText;

    public Vector3 angle;

    public GameObject levelFailed;//The canvas which will be display when game will be over
    public GameObject pauseGame;//The canvas which will be display when player click the pause button
    public GameObject playerBody;
    public GameObject health;
    public GameObject menuGui;/*This variable store my main game gui which contains my menu like fire button,move button,pause button ect. If it set active 
                              that means these GUI must be display or if its disable these GUI'll never display.*/
    public GameObject gameController;//This gameObject is a container which having some script which takes care about the movement controls.
    public GameObject gunObj;
    public GUITexture main; /*My background wall.
                             * This variable take the access of GUITexture component which is coming from my background wall*/
    public GUITexture bob;//My foreground wall which have the both side obstical

    public GameObject pCam;
    public GameObject fCam;

    public Image soundImage;
    public Sprite[] imageTexture;
    private AdController ads;

    // Use this for initialization
    void Start()
    {
        // Cash collected this run starts at zero, and playScene adds it to the stored total.
        Global.gameCash = 0;
        setSound();

        // ads is only looked up when ads are not removed. Otherwise it stays null, and every ad
        // call checks it first.
        if (PlayerPrefs.GetString("RemoveAd", "no").Equals("no"))
        {
            GameObject adController = GameObject.Find("AdController");
            if (adController)
            {
                ads = adController.GetComponent<AdController>();
            }
        }
    }

    private void setSound()
    {
        // Only the exact string "True" counts as sound on. imageTexture[0] is the on sprite and
        // [1] the off sprite, so it needs at least two entries.
        if (PlayerPrefs.GetString("Sound", "True") == "True")
        {
            soundImage.sprite = imageTexture[0];
            AudioListener.volume = 1;
        }
        else
        {
            soundImage.sprite = imageTexture[1];
            AudioListener.volume = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = string.Empty + (Global.totEnemy * 100);//converting the score into string
        bScoreText.text = string.Empty + PlayerPrefs.GetInt("Score", 0);//converting the best score into string
        cashText.text = string.Empty + (Global.gameCash);//converting the cash into string

        if (Global.isFailed)
            return;

		// Fill is health/800, since 0.00125 is 1/800: 800 gives 1, 400 gives 0.5, 0 or below gives
		// 0. The score, best score and cash texts above still refresh after a failure.
		healthBar.fillAmount = 1 - ((800 - Global.currentHealth) * 0.00125f);
        setHealth((int) Global.currentHealth);

        /*i need to make less the helath because i'm hiding some constant value(800) in the current health so that prime player can not found it if i 
         * don't do this and also showing health amount to the player so when it reaches zero we doing some action*/
        if (Global.currentHealth <= 0 && !Global.isFailed)
        {
            pCam.SetActive(false);
            fCam.SetActive(true);
            menuGui.SetActive(false);
            Global.isPlayerDead = true;
            Global.isFailed = true;
            Global.isBulletHit = false;
            saveScore();
            AudioListener.volume = 0;
            // The delay keeps the follow camera running before the game-over screen appears.
            StartCoroutine(waitForDeath());
        }
    }

    private void setHealth(int health)
    {
        // Health above 300 is green, 151 to 300 is yellow, and anything at or below 150 (including
        // negatives) is red.
        if (health > 300)
        {
            healthText.color = Color.green;
        }
        else if (health > 150 && health <= 300)
        {
            healthText.color = Color.yellow;
        }
        else
        {
            healthText.color = Color.red;
        }
        // Integer division maps 800 to 100% and 400 to 50%. Anything from 0 to 7 shows 0%.
        healthText.text = string.Empty + (health  / 8) + "%"; // converting health to percent string from 0 to 100  
    }

    void DestroyGameObject()
    {
        //audio uses as a 2D sound so i not able to make it turn it off by the global sound setting so i am creating this manually.
        GameObject enemyMusic = GameObject.FindGameObjectWithTag ("Audio");
        if (enemyMusic != null)
            enemyMusic.SetActive(false);
        main.enabled = false;
        bob.enabled = false;
        GameObject[] go = GameObject.FindGameObjectsWithTag("Enemy1");
        for (int i = 0; i < go.Length; i++)
        {
            Destroy(go[i]);
        }
        go = GameObject.FindGameObjectsWithTag("Enemy");
        GameObject[] particle = GameObject.FindGameObjectsWithTag("Respawn");
        for (int i = 0; i < go.Length; i++)
        {
            Destroy(go[i]);
        }

        for (int i = 0; i < particle.Length; i++)
        {
            Destroy(particle[i]);
        }
    }
    //This function pause the game playe and timing is also set to zero.
    private void pauseScene()
    {
        // WaitForSeconds in waitForDeath runs on scaled time, so timeScale is left running once
        // health is gone.
        if (Global.currentHealth > 0)
        {            
            Global.isPause = true;
            Time.timeScale = 0f;
        }
    }
    IEnumerator waitForDeath()
    {
        // Scaled time, so this wait stalls while timeScale is 0.
        yield return new WaitForSeconds(3.5f);
        Time.timeScale = 0f;
        // This hides the gameplay GUI and shows levelFailed. It also adds gameCash to the stored
        // "Cash" and zeroes it.
        playScene(false, levelFailed);
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash", 0) + Global.gameCash);
        pCam.SetActive(true);
        fCam.SetActive(false);
        if (PlayerPrefs.GetString("RemoveAd", "no").Equals("no") && ads)
        {
            ads.showVideoAd();
        }

    }

    private void saveScore()
    {       
        // The stored best is replaced only by a strictly higher score.
        if (Global.totEnemy * 100 > PlayerPrefs.GetInt("Score", 0))
            PlayerPrefs.SetInt("Score",Global.totEnemy *100);
    }

    public void pauseBtnScript()//this function is attach with the pause button in the main game gui.
    {
        if (PlayerPrefs.GetString("Sound", "True") == "True")
        {
            GetComponent<AudioSource>().Play();
        }
        pauseScene();//Calling the pauseScene function.
        playScene(false, pauseGame);//this is the function which enable(SetActive(true)) and disable(SetActive(false)) the gui.
        AudioListener.volume = 0;
        if (PlayerPrefs.GetString("RemoveAd", "no").Equals("no") && ads)
        {
            ads.showVideoAd();
        }
    }

    /// <summary>
    /// When show is true, obj is hidden and the gameplay GUI is shown, and the reverse when false.
    /// Every call adds gameCash to the stored "Cash" and resets it, so cash is never counted twice.
    /// </summary>
    void playScene(bool show,GameObject obj)
    {
        menuGui.SetActive(show);
        obj.SetActive (!show);
        gameController.SetActive (show);
        gunObj.SetActive(show);
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash", 0) + Global.gameCash);
        Global.gameCash = 0;
    }

    public void resumeBtnScript()//this function is attach with the button in the pause gui take care of resuming the game
    {
        if (PlayerPrefs.GetString("Sound", "True") == "True")
        {
            GetComponent<AudioSource>().Play();
        }
        Time.timeScale = 1f;
        Global.isControl = true;
        Global.isPause = false;
         playScene(true,pauseGame);
        setSound();
    }

    public void retryBtnScript()//this function is attach with the retry button in the pause gui take care of restarting the game
    {
        if (PlayerPrefs.GetString("Sound", "True") == "True")
        {
            GetComponent<AudioSource>().Play();
        }
        // Pause and death both leave timeScale at 0, so it has to be restored before the scene
        // changes.
        Time.timeScale = 1f;             
        Global.loadDefluatValue();
        Application.LoadLevel(2);
        AudioListener.volume = 1;
        Global.checkPoint = 0;
        Global.totEnemy = 0;
        Global.isFire = false;
    }
    public void menuBtnScript()//this function is attach with the menu button in the pause gui used to opening the main menu
    {
        if (PlayerPrefs.GetString("Sound", "True") == "True")
        {
            GetComponent<AudioSource>().Play();
        }
        Time.timeScale = 1f;
        Global.loadDefluatValue();
        Application.LoadLevel(0);
        AudioListener.volume = 1;
        Global.checkPoint = 0;
        Global.totEnemy = 0;
        PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash", 0) + Global.gameCash);
        Global.gameCash = 0;
        Global.isFire = false;
        if (PlayerPrefs.GetString("RemoveAd", "no").Equals("no") && ads)
        {
            ads.showInterstitial();
        }
    }
    public void soundBtnScript()
    {
        // This flips the stored flag, the sprite and the volume together, so they stay in step
        // with setSound.
        if (PlayerPrefs.GetString("Sound", "True") == "True")
        {
            soundImage.sprite = imageTexture[1];
            PlayerPrefs.SetString("Sound", "False");
            AudioListener.volume = 0;
        }
        else
        {
            soundImage.sprite = imageTexture[0];
            PlayerPrefs.SetString("Sound", "True");
            AudioListener.volume = 1;
        }
    }
}
