/*
 * Moves the bullet right at speed units a second and turns it off after lifeTime; each enable
 * restarts its clock.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public float speed;
	public float lifeTime;
	float timerCount;

	void OnEnable(){
		timerCount = 0;
	}

	void Update(){
		transform.position += new Vector3 (speed * Time.deltaTime, 0, 0);
		timerCount += Time.deltaTime;
		if (timerCount > lifeTime) {
			gameObject.SetActive (false);
		}
	}
}
