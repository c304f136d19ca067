/*
 * Drives the main menu. It shows the saved score and XP, and every frame it keeps the volume
 * slider, the audio listener and the saved volume preference in step. It switches between the
 * main, scene and store panels. Choosing a scene stores the choice under the PlayerPrefs key Scene
 * and loads LevelSelection. The handlers are public so UI events can call them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MainMenuHandler : MonoBehaviour {

    public GameObject NextButton;
    public GameObject PlayButton;
    public GameObject Mainpanel;
    public GameObject StorePanel;
    public GameObject NavMain;
    public GameObject NavScene;
    public GameObject NavStore;
    public Text Score;
    public Text XP;
    public GameObject Animals; 
    public GameObject Enviroment; 
    public GameObject Rifle1; 
    public GameObject Rifle2; 
    public GameObject Rifle3; 
    public GameObject leveldetail; 
    public Text PanelText;
    public GameObject Equip;
    public GameObject Buy;
    public GameObject useit;
	public int[] ClipSize;
	public int[] Zooming;
	public int[]  Pricing;

	public GameObject Guns;
	public GameObject settingPanel;
	public Slider sound;
	public GameObject lockimage;
	public GameObject inAPP;
	public GameObject MainMenu;
    int currGun = 1;

	void Start (){
		Score.text = (PlayerPrefs.GetInt ("Score")).ToString ();
		XP.text = (PlayerPrefs.GetInt ("XP", 0)).ToString ();
		// Defaults to 100 when no volume has been saved yet.
		sound.value = (PlayerPrefs.GetFloat ("volume", 100)); // This is set through a slider
		AudioListener.volume = sound.value; // This should set the volume from the setting preference
	}

	void Update (){
		// Re-read every frame so that score changes made elsewhere, such as by ifVideoWatched,
		// appear without reloading the menu.
		Score.text = (PlayerPrefs.GetInt ("Score")).ToString ();
		AudioListener.volume = sound.value; // Sound after using slider
		// Saved every frame so the value survives a scene load.
		PlayerPrefs.SetFloat ("volume", sound.value);// This is set to be used later once the scene loads again
	}
    public void Next(){
	    SceneManager.LoadScene("LevelSelection");
    }

    public void rate(){
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniper");
    }

    public void gameMore(){
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

	public void SelectScene(int scene){

     // Scene 2 is chosen only when the Snow key is 1. Otherwise nothing is saved and no scene
     // loads, so it stays locked.
     if(scene == 2){

         if (PlayerPrefs.GetInt ("Snow") == 1) {
             PlayerPrefs.SetInt ("Scene", scene); SceneManager.LoadScene ("LevelSelection");
         }
     }    
     else{
         // Any scene number other than 2 is stored and loaded with no check.
         PlayerPrefs.SetInt ("Scene", scene); SceneManager.LoadScene ("LevelSelection");	
     }
	}

	public void setting(){
		settingPanel.SetActive (true);
	}	

	public void Settingback(){
		settingPanel.SetActive (false);
	}	

	/// <summary>
	/// PanelName must match main, scene or store exactly, including case. Any other name changes
	/// nothing.
	/// </summary>
	public void Navigation(string PanelName)
    {
        if (PanelName.Equals("main"))
        {
            NextButton.SetActive(true);
            NavMain.SetActive(false);
            NavScene.SetActive(false);
        }
        else if (PanelName.Equals("scene"))
        {
            NavMain.SetActive(true);
            NavScene.SetActive(false);
            PanelText.text = "SELECT SCENE";


        }
        else if (PanelName.Equals("store"))
        {
            // Undoes Store(): shows the main menu and Next button again and hides the store,
            // in-app and gun panels.
            NextButton.SetActive(true);
            MainMenu.SetActive(true);
            inAPP.SetActive(false);
            StorePanel.SetActive(false);
            Guns.SetActive(false);
            NavStore.SetActive(false);
        }
    }

	public void Inventory(){
	}

	public void Store(){
		Guns.SetActive(true);
		MainMenu.SetActive(false);
		inAPP.SetActive(true);
		 StorePanel.SetActive(true);
		NextButton.SetActive(false);
		NavStore.SetActive(true);
    }

    public void ifVideoWatched()
    {
        // Adds a 500-point reward to the saved total and refreshes the label at once, ahead of the
        // next Update.
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 500);
        Score.text = PlayerPrefs.GetInt("Score").ToString();
    }
}
