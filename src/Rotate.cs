/*
 * Rotates its object each frame at per-axis rates.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float angleXPerSecond;
	public float angleYPerSecond;
	public float angleZPerSecond = 140f;

	void Update ()
	{
		// The Y rate is divided by 10, so a value of 100 turns 10 degrees per second.
		transform.Rotate (angleXPerSecond * Time.deltaTime, angleYPerSecond * Time.deltaTime/10, angleZPerSecond * Time.deltaTime);
		
	}
}
