/*
 * Falls at speed while isFall is set; RockEggExplosion stops the fall and hides the object.
 */
using UnityEngine;

public class RockEgg : MonoBehaviour {
	public bool isFall;
	public float speed;

	void Update(){
		if (isFall) {
			transform.position -= new Vector3 (0, speed * Time.deltaTime, 0);
		}
	}

	public void RockEggExplosion(){
		isFall = false;
		gameObject.SetActive (false);
	}
}
