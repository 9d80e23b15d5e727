/*
 * Forwards jump and death calls to the shared MusicManager instance.
 */
using UnityEngine;

public class MusicStep : MonoBehaviour {
	public void JumpFoot(){
		MusicManager.Instance.PlayerJump ();
	}
	public void DiePlayer(){
		MusicManager.Instance.PlayerDeath ();
	}
}
