using UnityEngine;

public class Health_defined : MonoBehaviour {
	public Animator anim;
	public string DieAnimation;
	public GameObject deadbody; 
	public int health = 100; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		print ("hEALTH sCRIPT" + health);
		// Health set to zero by FollowCivil triggers the death animation here.
		if (health <= 0) {
			anim.Play (DieAnimation);
		}
	}
}
