/*
 * Scrolls its local position left at speed per second unless isStop is set.
 */
using UnityEngine;

public class ScrollBacground : MonoBehaviour {
	public bool isStop;
	public float speed;

	void Update(){
		if (!isStop) {
			Vector3 p = transform.localPosition;
			transform.localPosition = new Vector3 (p.x - speed * Time.deltaTime, p.y, p.z);
		}
	}
}
