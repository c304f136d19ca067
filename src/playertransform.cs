/*
 * Moves player to the PlayerLocation entry for a 1-based level number, so level 1 uses
 * PlayerLocation[0].
 */
using UnityEngine;
using UnityEngine.UI;

public class playertransform : MonoBehaviour
{

    public Transform[] PlayerLocation;

    public Transform player;

	void Start ()
    {
	    
	}
	
	
	void Update () {
	
	}

    public void generatePlayer(int level)
    {
        player.transform.position = PlayerLocation[level - 1].transform.position;
    }
}
