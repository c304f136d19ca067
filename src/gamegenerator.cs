/*
 * Runs one level scene: on Start it restores the saved level number, volume, Score and XP from
 * PlayerPrefs and activates the matching entry in levels. Each frame it mirrors the volume slider
 * into the audio listener and PlayerPrefs, shows the Blood overlay while the static Attack flag is
 * set, and polls the static flags on Levelresult. A completed level shows the result canvas after
 * a 2.5 second delay and a failed one at once. Both pick an entry of Animals from the "Scene" and
 * "CurrentLevel" keys before disabling LevelManagerObj. The remaining public methods are button
 * handlers for pause, resume, settings, replay, scene changes and store links, most of which play
 * the AudioSource on this object first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class gamegenerator : MonoBehaviour {

    public GameObject[] levels;
    /// <summary>
    /// Level number read from PlayerPrefs in Start; it is 1-based, so levels and other arrays are
    /// indexed with CurrentLevel - 1.
    /// </summary>
    int CurrentLevel;
    public GameObject back;

	/// <summary>
	/// Static, so it is shared by all instances and can be set without a reference to this
	/// component; Update shows Blood while it is true and DelayBlood clears it.
	/// </summary>
	public static bool Attack = false;

	void Awake () {

    }

    /// <summary>
    /// Indexed by the level switches in delayCanvas and delayFailed: Scene 1 uses entries 0 to 5,
    /// Scene 2 uses entries 0 to 4.
    /// </summary>
    public GameObject[] Animals;

    

    public GameObject Canvasresult;
    public GameObject SniperCanvas;
    public GameObject CameraObj;

    
    public GameObject ResultComplete;
    public GameObject ResultFailed;
    public Text Score;
    public Text XP;

    public GameObject NextButton;
    public GameObject LevelManagerObj;

    public GameObject PauseMenu;
    public GameObject Blood;

    public GameObject settingpanel;

    public Slider sound;
    AudioSource buttonSound;
    public GameObject AsActionRobot;

    public GameObject ReplayButton;

     public GameObject SnowPanel;
    public AudioSource audio;


	// Use this for initialization
	void Start ()
    {
        // Resets the key that delayCanvas checks before showing SnowPanel on level 9.
        PlayerPrefs.SetInt("Snow", 0);

        buttonSound = GetComponent<AudioSource>();
       
        print  (PlayerPrefs.GetInt("CurrentLevel", 0));
        CurrentLevel =  PlayerPrefs.GetInt("CurrentLevel");
        
        // Stored as a float with a default of 100; the slider clamps it to its own range.
        sound.value = PlayerPrefs.GetFloat("volume", 100);

        AudioListener.volume = sound.value;

        back.SetActive(false);
        // A stored level of 3 activates levels[2].
        levels[CurrentLevel - 1].SetActive(true);

        Score.text = PlayerPrefs.GetInt("Score", 0).ToString();
        XP.text = PlayerPrefs.GetInt("XP", 0).ToString();
    }
	
	// Update is called once per frame
    void Update()
    {



        // Runs every frame, so slider moves take effect at once and the value saved here is what
        // Start restores on the next load.
        AudioListener.volume = sound.value;
        PlayerPrefs.SetFloat("volume", sound.value);

        if(Attack)
        {
            Blood.SetActive(true);
            StartCoroutine(DelayBlood());
        }

    

        print(Time.timeScale );
        // Completion is checked first, so if both flags were true only the completion branch would
        // run.
        if (Levelresult.LevelCompleted)
        {
            StartCoroutine(delayCanvas());

            // Re-reads Score and XP so the labels show whatever values are saved at completion.
            Score.text = PlayerPrefs.GetInt("Score", 0).ToString();
            XP.text = PlayerPrefs.GetInt("XP", 0).ToString();
         
        }
        else if (Levelresult.LevelFailed)
        {
            print("YOu Failed this CITYYY");
            delayFailed();
        }
    }

	/// <summary>
	/// Waits 0.3 s of scaled time, then hides the overlay and lowers the shared flag so Update
	/// stops re-showing it.
	/// </summary>
	IEnumerator DelayBlood()
	{
		yield return new WaitForSeconds (0.3f);
		Blood.SetActive (false);
		Attack = false;

	}

    public void backtoMenu()
    {
        buttonSound.Play();
        SceneManager.LoadScene("loadLevel");
    }

    public void Next()
    {

        buttonSound.Play();
        LevelManger.ins.LevelCompleted(3);
        SceneManager.LoadScene("LevelSelection");
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so this 2.5 s delay does not advance while pause holds
    /// timeScale at 0.
    /// </summary>
    IEnumerator delayCanvas()
    {
        yield return new WaitForSeconds(2.5f);
        ResultComplete.SetActive(true);
        Canvasresult.SetActive(true);
        CameraObj.SetActive(true);
        SniperCanvas.SetActive(false);
        // Replay is hidden on success; on failure NextButton is hidden instead.
        ReplayButton.SetActive(false);

        if (PlayerPrefs.GetInt("Scene", 1) == 1)
        {

			// Level 9 of Scene 1 also shows SnowPanel unless "Snow" is 1; Start stored 0, and
			// hidePanel only deactivates the panel without changing the key.
			if(PlayerPrefs.GetInt("CurrentLevel", 1) == 9)
			{
                if(PlayerPrefs.GetInt("Snow")!=1)
				{
					SnowPanel.SetActive (true);
				}
					
			}
            // Scene 1 level 14 falls to case 14 and activates Animals[1]; a level with no case
            // activates no animal.
            switch (PlayerPrefs.GetInt("CurrentLevel", 1))
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 10: Animals[0].SetActive(true);
                    break;
                case 5:
                case 6:
                case 14: Animals[1].SetActive(true);
                    break;
                case 7:
                case 12:
                case 13: Animals[2].SetActive(true);
                    break;
                case 8:
                case 9:
                case 15: Animals[3].SetActive(true);
                    break;
                case 11: Animals[4].SetActive(true);
                    break;
                case 16: Animals[5].SetActive(true);
                    break;

            }
        }
        else if (PlayerPrefs.GetInt("Scene", 1) == 2)
        {


            // Scene 2 uses a different mapping: level 8 activates Animals[1], and level 16 has no
            // case, so no animal is shown.
            switch (PlayerPrefs.GetInt("CurrentLevel", 1))
            {
                case 1:
                case 2: Animals[0].SetActive(true);
                    break;
                case 3:
                case 4:
                case 5:
                case 8:
                case 10:
                case 14: Animals[1].SetActive(true);
                    break;
                case 6:
                case 7:
                case 11:
                case 15: Animals[2].SetActive(true);
                    break;
                case 9: Animals[3].SetActive(true);
                    break;
                case 12:
                case 13: Animals[4].SetActive(true);
                    break;
                    

            }

        }
        LevelManagerObj.SetActive(false);
    }

    /// <summary>
    /// Shows the failure result straight away, unlike delayCanvas, and stores 0 under "CLXP".
    /// </summary>
    public void delayFailed()
    {
        print("levelFailed");
        // Hides the level object that Start enabled, which the success path leaves active.
        levels[CurrentLevel - 1].SetActive(false);
        ResultFailed.SetActive(true);
        Canvasresult.SetActive(true);
        CameraObj.SetActive(true);
        SniperCanvas.SetActive(false);

        NextButton.SetActive(false);
        PlayerPrefs.SetInt("CLXP", 0);

        if (PlayerPrefs.GetInt("Scene", 1) == 1)
        {
            switch (PlayerPrefs.GetInt("CurrentLevel", 1))
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 10: Animals[0].SetActive(true);
                    break;
                case 5:
                case 6:
                case 14: Animals[1].SetActive(true);
                    break;
                case 7:
                case 12:
                case 13: Animals[2].SetActive(true);
                    break;
                case 8:
                case 9:
                case 15: Animals[3].SetActive(true);
                    break;
                case 11: Animals[4].SetActive(true);
                    break;
                case 16: Animals[5].SetActive(true);
                    break;

            }
        }
        else if (PlayerPrefs.GetInt("Scene", 1) == 2)
        {


            switch (PlayerPrefs.GetInt("CurrentLevel", 1))
            {
                case 1:
                case 2: Animals[0].SetActive(true);
                    break;
                case 3:
                case 4:
                case 5:
                case 8:
                case 10:
                case 14: Animals[1].SetActive(true);
                    break;
                case 6:
                case 7:
                case 11:
                case 15: Animals[2].SetActive(true);
                    break;
                case 9: Animals[3].SetActive(true);
                    break;
                case 12:
                case 13: Animals[4].SetActive(true);
                    break;

            }

        }
        LevelManagerObj.SetActive(false);
        
    }

    public void homeButton()
    {

        buttonSound.Play();
        SceneManager.LoadScene("loadLevel");
    }

    /// <summary>
    /// Deactivates the given object after one second of scaled time.
    /// </summary>
    IEnumerator  disable(GameObject dis)
    {
        print("Coroutine Run");
        yield return new WaitForSeconds(1);
        dis.SetActive(false);
    }

    public void pause()
    {
        buttonSound.Play();
        AsActionRobot.SetActive(false);

        // A timeScale of 0 freezes physics and scaled-time coroutines; Resume, MainMenu and Replay
        // set it back to 1.
        Time.timeScale = 0;
        PauseMenu.SetActive(true);
    }

    public void Resume()
    {

        buttonSound.Play();
        AsActionRobot.SetActive(true);
        Time.timeScale = 1;
        PauseMenu.SetActive(false);
    }

    public void MainMenu()
    {
        buttonSound.Play();
        // timeScale is global and persists across scene loads, so it is restored before leaving a
        // possibly paused game.
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }

    public void setting()
    {
        buttonSound.Play();
        settingpanel.SetActive(true);

    }

    public void Settingback()
    {
        buttonSound.Play();

        settingpanel.SetActive(false);
    }

    public void Replay()
    {

        Time.timeScale = 1;
        // Reloads the scene that is currently loaded, after restoring normal time for the same
        // reason as MainMenu.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.deer.hunting");
    }

    public void gameMore()
    {
        Application.OpenURL("https://play.google.com/store/search?q=examplestudio&c=apps");
    }


    public void ifVideoWatched()
    {
        // GetInt without a default returns 0 for a missing key; a saved Score of 1200 becomes
        // 1700.
        PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score")+500);
        Score.text = PlayerPrefs.GetInt("Score").ToString();
    }

    public void hidePanel()
    {
        SnowPanel.SetActive(false);
    }

  

}
