using System.Collections.Generic;
using UnityEngine;

public class MapManager : MonoBehaviour {
	public static MapManager Instance;
	public List<GameObject> maps;
	public GameObject mapHole;
	public GameObject mapEndHole;
	public List<GameObject> intros;
	public int holeEvery;
	int countMap;
	int indexSpeed;
	Vector3 startPoint;

	void Awake(){
		Instance = this;
		startPoint = maps [0].transform.position;
	}

	public void SetMap(Vector3 point){
		countMap++;
		GameObject next;
		if (countMap % holeEvery == 0) {
			next = mapHole;
		} else {
			List<GameObject> free = maps.FindAll (m => !m.activeSelf);
			if (free.Count == 0) {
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
		TurnOn (mapEndHole, point);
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
		foreach (GameObject map in maps) {
			map.SetActive (false);
		}
		mapHole.SetActive (false);
		mapEndHole.SetActive (false);
		countMap = 0;
		indexSpeed = 0;
		maps [0].transform.position = startPoint;
		maps [0].SetActive (true);
	}

	void TurnOn(GameObject map, Vector3 point){
		map.transform.position = point;
		if (map.activeSelf) {
			map.SetActive (false);
		}
		map.SetActive (true);
	}
}
