/*
 * Deactivates the item after resetting its first child's scale; disabling re-enables its collider
 * and sprite.
 */
using UnityEngine;

public class GroundItem4 : MonoBehaviour {
	public BoxCollider2D box2d;
	public SpriteRenderer sp;

	void OnDisable(){
		box2d.enabled = true;
		sp.enabled = true;
	}

	public void DisObj(){
		this.transform.GetChild(0).localScale = new Vector3(1,1,1);
		this.gameObject.SetActive (false);
	}
}
