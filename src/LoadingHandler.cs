/*
 * Shows a mission hint for the chosen level on the loading screen, then waits two seconds and
 * opens the gameplay scene. The hint is picked from PlayerPrefs before the coroutine starts, so it
 * stays on screen for the whole wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LoadingHandler : MonoBehaviour
{
    public Text HintVal;
    // Use this for initialization
    void Start () {

       ShowHint();
       StartCoroutine(loadLevel());
    }

  IEnumerator loadLevel()
    {
        // WaitForSeconds counts scaled time, so the wait ends only while Time.timeScale is
        // nonzero; the gameplay handlers set it back to 1 before leaving their scene.
        yield return new WaitForSeconds(2);
        // Loads by name, so Game_play must be listed in the build settings.
        SceneManager.LoadScene ("Game_play");
  }
   
   void Update ()
    {
        
    }



    void ShowHint(){
        // Hints are shown only when the Scene key is 1, and a missing key counts as 1.
        if (PlayerPrefs.GetInt ("Scene", 1) == 1) {

                // The level number comes from the key Levels.Play sets and defaults to level 1. A
                // number outside 1 to 15 matches no case and leaves the hint text as it was in the
                // scene.
                switch (PlayerPrefs.GetInt ("CurrentLevel", 1)) {

                case 1:
                    HintVal.text = "Kill atleast One Terrorist";
                    break;
                case 2:
                    //2
                    HintVal.text = "Shoot Down the Gangsters";
                    break;
                case 3:
                    //3
                    HintVal.text = "Immediate shoot all 3 terrorists quickly and save Civilians";
                    break;
                case 4:
                    //4
                    HintVal.text = "Shoot Down the robbers who want to rob the Gas Station.";
                    break;
                case 5:
                    //5
                    HintVal.text = "Clear the territory from gang of criminals ";
                    break;
                case 6:
                    //6
                    HintVal.text = "You have to save the hostages by killing the all 4 kidnappers";
                    break;
                case 7:
                    //7
                    HintVal.text = "Hold your breath and shoot all 4 terrorists & clear the territory";
                    break;
                case 8:
                    //8
                    HintVal.text = "Terrorists have hostage the prisoners! Kill them before they attack or break the Jail";
                    break;
                // Levels 4, 9 and 10 share one hint, as do levels 8 and 11.
                case 9:
                    HintVal.text = "Shoot Down the robbers who want to rob the Gas Station.";
                    break;
                case 10:
                    //10
                    HintVal.text = "Shoot Down the robbers who want to rob the Gas Station.";
                    break;
                case 11:
                    //11
                    HintVal.text = "Terrorists have hostage the prisoners! Kill them before they attack or break the Jail";
                    break;
                case 12:
                    //12
                    HintVal.text = "Hold your breath and shoot all 5 terrorists & clear the territory";
                    break;
                case 13:
                    //13
                    HintVal.text = "You have to save the hostages by killing the all 5 kidnappers";
                    break;
                case 14:
                    //14
                    HintVal.text = "Wait a while for the Hidden gangsters!! shoot & kill them one by one";
                    break;
                case 15:
                    //15
                    HintVal.text = "Hold your breath and shoot all 6 terrorists & clear the territory";
                    break;
                }
            }
    }
}
