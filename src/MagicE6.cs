/*
 * Hides its own object when TriggerPlayer is called.
 */
using UnityEngine;

public class MagicE6 : MonoBehaviour {
	public void TriggerPlayer(){
		gameObject.SetActive (false);
	}
}
