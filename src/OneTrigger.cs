/*
 * A once-flag: Set raises it, and each enable clears it again.
 */
using UnityEngine;

public class OneTrigger : MonoBehaviour {
	public bool isOne;

	void OnEnable(){
		isOne = false;
	}

	public void Set(){
		isOne = true;
	}
}
