/*
 * Each frame, tracks the target's x position while keeping this object's own y and z.
 */
using UnityEngine;

public class MovePlayer : MonoBehaviour {
	public Transform targetPlayer;

	void Update () {
		this.transform.position = new Vector3 (targetPlayer.position.x, this.transform.position.y, this.transform.position.z);
	}
}
