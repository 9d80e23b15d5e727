/*
 * Hides the ball object it was given when SetTrigerPlayer is called.
 */
using UnityEngine;

public class Magic : MonoBehaviour {
	public GameObject ball;

	public void SetTrigerPlayer(){
		ball.SetActive (false);
	}
}
