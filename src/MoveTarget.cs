/*
 * Each Update, copies the target's x into this object unless isStopMoveBox is set.
 */
using UnityEngine;

public class MoveTarget : MonoBehaviour {
	public bool isStopMoveBox;
	public Transform target;

	void Update(){
		if (!isStopMoveBox) {
			transform.position = new Vector3 (target.position.x, transform.position.y, transform.position.z);
		}
	}
}
