/*
 * Fires the attack trigger on its animator when Attack is called.
 */
using UnityEngine;

public class E : MonoBehaviour {
	public Animator anim;

	public void Attack(){
		anim.SetTrigger ("attack");
	}
}
