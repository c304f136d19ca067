/*
 * Saves the chosen level number and loads the scene for the area picked earlier with setLevel.
 * LevelName 1 loads Forest, and any other value loads Snow.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectLevel : MonoBehaviour {

    public GameObject levelpanel;
    public Text CurrentLevel;
  

    void Start () {
	}

    void Update() {
	}

	public void loadLevel(int index){
        PlayerPrefs.SetInt("CurrentLevel", index);
        levelpanel.SetActive(false);
        CurrentLevel.text = (PlayerPrefs.GetInt("CurrentLevel", 0)).ToString();
        // setLevel should run first. With no saved LevelName, the default of 0 sends the player to
        // Snow.
        if (PlayerPrefs.GetInt("LevelName") == 1)
        {
            SceneManager.LoadScene("Forest");
        }
        else
        {
            SceneManager.LoadScene("Snow");
        }
    }

     public void setLevel(int i){
        PlayerPrefs.SetInt("LevelName", i);
    }

}
