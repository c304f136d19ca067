/*
 * Spawns a Deer prefab, loaded from Resources, at a spawn point in animalsposition chosen by a
 * 1-based index.
 */
using UnityEngine;
 
public class AnimalGeneration : MonoBehaviour {
	
	public GameObject[] animalsposition;
	GameObject DeerObj;
	
	void Start () {
	}
	void Update () {
	}
	
	public void generateAnimal(int index){

		switch (index) {
		case 1:
				DeerObj =  (GameObject)Instantiate (Resources.Load("Deer")); // load from the Resources folder
				// Index 1 uses animalsposition[0]. Any index other than 1 or 2 spawns nothing.
				DeerObj.transform.position = animalsposition [index-1].transform.position;
				break;
		case 2:
				DeerObj =  (GameObject)Instantiate (Resources.Load("Deer")); 
				DeerObj.transform.position = animalsposition [index-1].transform.position;
				break;

		}
			
	}
}
