/*
 * Draws an item's remaining time as a bar. SetHeathBegine sets the limit and the warning point,
 * and each HeathChanger call passes the time used so far. Once the time used passes max, it clears
 * that item's flag on Manager, frees its slot through DisPItem and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeItem : MonoBehaviour {
	public Image bar;
	float max;
	float warn;

	public void SetHeathBegine(float max, float warn){
		this.max = max;
		this.warn = warn;
		bar.fillAmount = 1;
		bar.color = Color.white;
	}

	public void HeathChanger1(float count){
		HeathChanger (1, count);
	}
	public void HeathChanger2(float count){
		HeathChanger (2, count);
	}
	public void HeathChanger3(float count){
		HeathChanger (3, count);
	}
	public void HeathChanger4(float count){
		HeathChanger (4, count);
	}
	public void HeathChanger5(float count){
		HeathChanger (5, count);
	}

	void HeathChanger(int item, float count){
		// With max 10 and count 7, fill is 0.3, and the bar turns red once count passes warn.
		bar.fillAmount = 1 - count / max;
		if (count > warn) {
			bar.color = Color.red;
		}
		if (count > max) {
			switch (item) {
			case 1:
				Manager.Instance.isTrasItem1 = false;
				break;
			case 2:
				Manager.Instance.isTrasItem2 = false;
				break;
			case 3:
				Manager.Instance.isTrasItem3 = false;
				break;
			case 4:
				Manager.Instance.isTrasItem4 = false;
				break;
			case 5:
				Manager.Instance.isTrasItem5 = false;
				break;
			}
			Manager.Instance.DisPItem (transform.localPosition);
			gameObject.SetActive (false);
		}
	}
}
