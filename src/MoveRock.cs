/*
 * Slides the rock left at speed while isMove is set. A bullet hitting it hides it and counts a
 * kill; DieEmnemy with any other type only hides it.
 */
using UnityEngine;

public class MoveRock : MonoBehaviour {
	public bool isMove;
	public float speed;

	void Update(){
		if (isMove) {
			transform.position -= new Vector3 (speed * Time.deltaTime, 0, 0);
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "bullet") {
			DieEmnemy (1);
		}
	}

	public void DieEmnemy(int type){
		gameObject.SetActive (false);
		if (type == 1) {
			Manager.Instance.killCount++;
		}
	}
}
