using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class FollowCivil : MonoBehaviour {

	public GameObject Civilians;
	public int index;
	public float speedOfFolow;
	public float increment;
	public float delayytime;
	public Animator anim;
	public string AnimationName;
	public string AttackAnimation; 
	public Health_defined health; 


	// Use this for initialization
	void Start () {
		health = GetComponentInParent<Health_defined> ();

	}
	
	// Update is called once per frame
	void Update () {
		// A living enemy within one unit attacks instead of following, and the civilian's health is
		// zeroed half a second later.
		if (health.health > 0 && Vector3.Distance (transform.position, Civilians.transform.position) <= 1) {

			anim.Play (AttackAnimation);
			StartCoroutine (delay ());

		}

		else {
			Follow ();
		}
		
	}

	public void Follow () {
		
		// Only a living enemy plays the walk animation, but the agent is steered either way.
		if (health.health > 0) {
			anim.Play (AnimationName);
		}


		GetComponent<NavMeshAgent> ().SetDestination (Civilians.transform.position);
		GetComponent<NavMeshAgent> ().speed = speedOfFolow;

	
		
	}

	IEnumerator delay ()

	{
		yield return new WaitForSeconds (0.5f);
		Civilians.GetComponent<Health_defined>().health = 0; 
	
	}

}
