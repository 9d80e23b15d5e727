/*
 * When a pointitem spawn point enters this trigger, asks the player for an item if isSpawnItem is
 * set, and otherwise for a diamond if isSpawnDiamod is set.
 */
using UnityEngine;

public class TriggerEnble : MonoBehaviour {
	public static TriggerEnble Instance;
	public bool isSpawnItem;
	public bool isSpawnDiamod;

	void Awake(){
		Instance = this;
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "pointitem") {
			if (isSpawnItem) {
				Player.Instance.SpwanItem (other.transform.position);
			} else if (isSpawnDiamod) {
				Player.Instance.SpawnDiamond (other.transform.position);
			}
		}
	}
}
