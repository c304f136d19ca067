/*
 * Switches to the result screen once a static flag marks the level as failed or completed. Update
 * checks the flags every frame and, while one is set, hides the sniper HUD and shows the result
 * canvas and camera. Because the flags are static, any script can set them without a reference to
 * this component. Which animal is shown depends on the PlayerPrefs keys LevelName and
 * CurrentLevel. Home and Replay leave the screen by loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Levelresult : MonoBehaviour {

    public GameObject[] Animals;
    /// <summary>
    /// Static, so every instance shares it and a scene load does not reset it.
    /// </summary>
    public static bool LevelFailed = false;
    /// <summary>
    /// Starts false, like any static bool, until something sets it.
    /// </summary>
    public  static bool LevelCompleted;

    public GameObject Canvasresult;
    public GameObject SniperCanvas;
	public GameObject CameraObj;

    void Start()
    {
    }
    void Update()
    {
        if (LevelFailed)
        {
            Canvasresult.SetActive(true);
			CameraObj.SetActive (true);
		   SniperCanvas.SetActive(false);
            // An animal is shown only when LevelName is 1. Current levels 1 to 4 all activate
            // Animals[0], and other level numbers show none.
            if (PlayerPrefs.GetInt("LevelName", 1) == 1) { // Which level is played
                switch (PlayerPrefs.GetInt("CurrentLevel", 1))
                {
                    case 1:
                        {
                            Animals[0].SetActive(true);
                            break;
                        }
                    case 2:
                        {
                            Animals[0].SetActive(true);
                            break;
                        }
                    case 3:
                        {
                            Animals[0].SetActive(true);
                            break;
                        }
                    case 4:
                        {
                            Animals[0].SetActive(true);
                            break;
                        }
                }
            }
        }
        // This is checked separately from LevelFailed, so if both flags are true the same panels
        // are activated twice in one frame.
        if(LevelCompleted)
        {
            Canvasresult.SetActive(true);
			CameraObj.SetActive (true);
            SniperCanvas.SetActive(false);
         
            if (PlayerPrefs.GetInt("LevelName", 1) == 1) {
                switch (PlayerPrefs.GetInt("CurrentLevel", 1))
                {
                    case 1:
                        {
                            Animals[0].SetActive(true);
                            break;
                        }
                    case 2:
                        {
                            Animals[0].SetActive(true);
                            break;
                        }
                    case 3:
                        {
                            Animals[0].SetActive(true);
                            break;
                        }
                    case 4:
                        {
                            Animals[0].SetActive(true);
                            break;
                        }

                }
            }
        }

    }

    public void Home() //Home button called from editor
    {
         SceneManager.LoadScene("MainMenu");
    }

    public void Replay()// Replay button called from editor
    {
       // Reloads the active scene by its build index, which restarts the current level.
       SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

}
