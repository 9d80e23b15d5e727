/*
 * Snaps this object onto targetHand's position every frame, after Update moves run.
 */
using UnityEngine;

public class Ak : MonoBehaviour {
	public Transform targetHand;

	void LateUpdate(){
		transform.position = targetHand.position;
	}
}
