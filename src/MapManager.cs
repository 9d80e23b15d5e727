/*
 * Lays the track one section at a time. Each SetMap call places the next section at the given
 * point and has the player spawn items. Every holeEvery-th call takes the current black-hole
 * section, and the other calls take a random section that is off. Every third call also enables
 * diamond spawning. SetEndMap places the hole's exit and moves on to the next hole pair, and
 * BlackHole raises the speed index up to 8. RunAgainMapManager turns the main, hole and exit
 * sections off and restarts from the first section at its Awake position.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MapManager : MonoBehaviour {
	public static MapManager Instance;
	public List<GameObject> maps;
	public List<GameObject> mapHoles;
	public List<GameObject> mapEndHoles;
	public List<GameObject> intros;
	public int holeEvery;
	int countMap;
	int indexSpeed;
	int indexHole;
	Vector3 startPoint;

	void Awake(){
		Instance = this;
		startPoint = maps [0].transform.position;
	}

	public void SetMap(Vector3 point){
		countMap++;
		GameObject next;
		// countMap is raised first, so with holeEvery 4 the 4th, 8th and 12th calls take
		// mapHoles[indexHole]; indexHole moves on only in SetEndMap.
		if (countMap % holeEvery == 0) {
			next = mapHoles [indexHole];
		} else {
			List<GameObject> free = maps.FindAll (m => !m.activeSelf);
			if (free.Count == 0) {
				// If every section is on, any of them may be picked, and TurnOn then moves it to
				// the new point.
				free = maps;
			}
			next = free [Random.Range (0, free.Count)];
		}
		TurnOn (next, point);
		Player.Instance.SpawnItemList ();
		if (countMap % 3 == 0) {
			TriggerEnble.Instance.isSpawnDiamod = true;
		}
	}

	public void BlackHole(){
		if (indexSpeed < 8) {
			indexSpeed++;
		}
		Player.Instance.SetSpeedPlayer (indexSpeed);
	}

	public void SetEndMap(Vector3 point){
		TurnOn (mapEndHoles [indexHole], point);
		indexHole = (indexHole + 1) % mapHoles.Count;
	}

	public void SetMapIntro(Vector3 point, int index){
		TurnOn (intros [index - 1], point);
	}

	public void DisIntro(){
		foreach (GameObject intro in intros) {
			intro.SetActive (false);
		}
	}

	public void RunAgainMapManager(){
		foreach (GameObject map in maps.Concat (mapHoles).Concat (mapEndHoles)) {
			map.SetActive (false);
		}
		countMap = 0;
		indexHole = 0;
		indexSpeed = 0;
		TurnOn (maps [0], startPoint);
	}

	void TurnOn(GameObject map, Vector3 point){
		map.transform.position = point;
		// Turning an active section off before on makes its children's OnEnable run again, so, for
		// example, OneTrigger clears isOne.
		if (map.activeSelf) {
			map.SetActive (false);
		}
		map.SetActive (true);
		ResetCoins (map.transform);
	}

	// A section laid again comes back with its coins.
	void ResetCoins(Transform parent){
		for (int i = 0; i < parent.childCount; i++) {
			Transform child = parent.GetChild (i);
			if (child.tag == "coin" || child.tag == "coinfly") {
				child.GetChild (0).gameObject.SetActive (true);
				child.GetChild (1).gameObject.SetActive (false);
			} else {
				ResetCoins (child);
			}
		}
	}
}
