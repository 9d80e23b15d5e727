/*
 * Copies the target's x into this object after Update, keeping its own y and z, unless isMove is
 * set.
 */
using UnityEngine;

public class CameraFllow : MonoBehaviour {
	public bool isMove;
	public Transform target;

	void LateUpdate(){
		if (!isMove) {
			transform.position = new Vector3 (target.position.x, transform.position.y, transform.position.z);
		}
	}
}
