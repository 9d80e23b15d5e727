/*
 * Moves down at speed units a second while isMove is set.
 */
using UnityEngine;

public class RockFallObj : MonoBehaviour {
	public bool isMove;
	public float speed;

	void Update(){
		if (isMove) {
			transform.position -= new Vector3 (0, speed * Time.deltaTime, 0);
		}
	}
}
