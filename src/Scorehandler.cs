/*
 * Adds a level's score to the total saved in PlayerPrefs and shows the running totals next to this
 * level's score and XP.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class Scorehandler : MonoBehaviour {

    public Text totalScore;
    public Text totalXP;
    public Text levelScore;
    public Text levelXP;
	public static int HeadShots = 0;

	void Start () {
		totalScore.text = (PlayerPrefs.GetInt("Score")).ToString() ;
	}
    void Update()
    {
	}

	public void AddScore(int score){
		print ("Head Shots"+ HeadShots);
		print ("Total XP"+ PlayerPrefs.GetInt("CLXP"));
        // Reads Score, adds the level score and writes it back. The level XP label reads CLXP, and
        // the total XP label shows XP without changing it.
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + score);
        totalScore.text = PlayerPrefs.GetInt("Score").ToString();
        totalXP.text = PlayerPrefs.GetInt("XP").ToString();
		levelScore.text = score.ToString();// This will be the current level score
		levelXP.text = (PlayerPrefs.GetInt ("CLXP", 0)).ToString();// This will be the current level XP
	}
}
