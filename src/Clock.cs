/*
 * Counts down timeDelay seconds from each enable, draining fill toward zero. At zero the revival
 * clock ends the game through Manager.GameOverReview, and any other clock closes the item shop.
 * LoadItem and RestartClock start the count again, and StopClock freezes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Clock : MonoBehaviour {
	public float timeDelay;
	public Image fill;
	float timeCount;
	bool isRun;

	void OnEnable(){
		Begine ();
	}

	void Update(){
		if (isRun) {
			timeCount -= Time.deltaTime;
			if (timeCount <= 0) {
				timeCount = 0;
				isRun = false;
				fill.fillAmount = 0;
				if (this == Manager.Instance.clockRevival) {
					Manager.Instance.GameOverReview ();
				} else {
					Manager.Instance.CloseBuyItem ();
				}
			} else {
				// With timeDelay 10 and 4 seconds left, fill is 0.4.
				fill.fillAmount = timeCount / timeDelay;
			}
		}
	}

	void Begine(){
		timeCount = timeDelay;
		fill.fillAmount = 1;
		isRun = true;
	}

	public void LoadItem(){
		Manager.Instance.CheckItem ();
		Begine ();
	}

	public void StopClock(){
		isRun = false;
	}

	public void RestartClock(){
		Begine ();
	}
}
