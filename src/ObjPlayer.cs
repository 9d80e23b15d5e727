/*
 * Drops the object under a temporary Rigidbody2D, then after timerDelay seconds removes the body
 * and deactivates it; disabling it or calling YesRestartGame cancels the countdown and strips the
 * body the same way.
 */
using UnityEngine;

public class ObjPlayer : MonoBehaviour {
	float timerDelay=1;
	float timerCount;
	bool isComplete;

	public void SetPlayer(){
		this.gameObject.AddComponent<Rigidbody2D>();
		this.gameObject.GetComponent<Rigidbody2D> ().gravityScale = 8;
		this.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -700));
		// Resetting the count and setting isComplete starts the one-second countdown that Update
		// advances each frame.
		timerCount = 0;
		isComplete = true;
	}

	void Update(){
		if (isComplete) {
			timerCount += Time.deltaTime;
			if (timerCount > timerDelay) {
				timerCount = 0;
				isComplete = false;
				if (this.GetComponent<Rigidbody2D> () != null) {
					Destroy (this.GetComponent<Rigidbody2D> ());
				} this.gameObject.SetActive (false);
			}
		}

	}

	void OnDisable(){
		isComplete = false;
		if (this.GetComponent<Rigidbody2D> () != null) {
			Destroy (this.GetComponent<Rigidbody2D> ());
		}
	}

	public void YesRestartGame(){
		isComplete = false;
		if (this.GetComponent<Rigidbody2D> () != null) {
			Destroy (this.GetComponent<Rigidbody2D> ());
		} this.gameObject.SetActive (false);
	}


}
