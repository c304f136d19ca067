/*
 * Sets up one level button from the shared progress in LevelManger.ins. The node's name, given
 * when it was spawned, is parsed as the 1-based level number and used as index n-1 into the stars,
 * unlock flags and sprites. Play hands that number to the loading scene through PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Levels : MonoBehaviour {
    public bool Unlock;
    public Button btn;
    public Text LevelNo;
    public GameObject[] Stars;
    public GameObject CurrentLevel;
    public GameObject LockIcon;

    void Start () {
        if(LevelManger.ins.zigzag)
            InitializeLevel ();
        if(LevelManger.ins.icons)
            InitializeIcons ();
    }

    public void InitializeIcons ()
    {
        
        LevelNo.text = gameObject.name;
        int n = int.Parse (gameObject.name);
        btn.image.sprite = LevelManger.ins.icon [n - 1]; 
        int Star = LevelManger.ins.Stars [n - 1];
        Unlock = LevelManger.ins.Levels [n - 1];

        // Locked buttons are left as the prefab set them up.
        if (Unlock) {
            LockIcon.SetActive (false);
            btn.interactable = true;
            LevelNo.gameObject.SetActive (true);
        }

        if (LevelManger.ins.CurrentLevel == n)
            CurrentLevel.SetActive (true);

        // Stars show only on levels other than the current one; a score of 2 turns on Stars[0] and
        // Stars[1].
        if (LevelManger.ins.CurrentLevel != n)
            for (int i = 0; i < Star; i++)
                Stars [i].SetActive (true);
    }

    public  void Play(){
        int n = int.Parse (gameObject.name);
        PlayerPrefs.SetInt ("CurrentLevel",n);
        // Both keys get the same number: CurrentLevel picks the level object and hint, and
        // Complete tells LevelCompleted which level was won.
        PlayerPrefs.SetInt ("Complete",n);
        SceneManager.LoadScene ("Loading");

    }

    public  void InitializeLevel ()
    {
        LevelNo.text = gameObject.name;
        int n = int.Parse (gameObject.name);
        int Star = LevelManger.ins.Stars [n - 1];
        Unlock = LevelManger.ins.Levels [n - 1];
        if (Unlock) {
            LockIcon.SetActive (false);
            btn.interactable = true;
            LevelNo.gameObject.SetActive (true);
        }

        if (LevelManger.ins.CurrentLevel == n)
            CurrentLevel.SetActive (true);

        if (LevelManger.ins.CurrentLevel != n)
            for (int i = 0; i < Star; i++)
                Stars [i].SetActive (true);
    }

}
