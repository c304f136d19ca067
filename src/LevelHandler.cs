/*
 * Runs a gameplay scene. It shows the level object for the stored level number and keeps the game
 * frozen until the mission prompt is dismissed. Its pause, resume, replay and menu buttons switch
 * Time.timeScale and the action camera together.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class LevelHandler : MonoBehaviour
{
   public GameObject[] Levels;
   public GameObject AS_ActionCamera;
   public GameObject pauseCanvas,MissionCanvas;
   // Use this for initialization
   void Start () {
       // PlayerPrefs CurrentLevel is 1-based, so level 3 activates Levels[2].
       Levels[PlayerPrefs.GetInt("CurrentLevel")-1].SetActive(true);
       Time.timeScale = 0;
       AS_ActionCamera.SetActive(false);

   }
   
   // Update is called once per frame
   void Update () {
       
   }

   public void Ok(){
        Time.timeScale = 1;
        AS_ActionCamera.SetActive(true);
        MissionCanvas.SetActive (false);
   }

    /// <summary>
    /// Pause and Resume mirror each other: frozen time with the camera off, then normal time with
    /// it back on.
    /// </summary>
    public void pause(){
        Time.timeScale = 0;
        AS_ActionCamera.SetActive(false);
        pauseCanvas.SetActive(true);
   }

   
   public void Resume(){
       Time.timeScale = 1;
       AS_ActionCamera.SetActive(true);
       pauseCanvas.SetActive(false);
   }

   public void Replay(){
       // Time.timeScale is global and survives scene loads, so it is restored before a paused
       // scene is left.
       Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
       pauseCanvas.SetActive(false);
   }

    public  void MainMenu(){
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
        pauseCanvas.SetActive(false);
    }

}
