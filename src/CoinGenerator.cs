using UnityEngine;
using System.Collections.Generic;

public class CoinGenerator : MonoBehaviour {
	GameObject currentLevel;
	public GameObject coinPrefab;
	private GameObject[] maps;
	List<Vector2[]> PointsOfMapPolygon = new List<Vector2[]>();
	private int howMuchToPlant = 6;
	private int Intencity = 30;

	void Start ()
	{
		currentLevel = transform.GetChild (Interface.LevelNumber - 1).FindChild ("Map").gameObject;

		int childCount = currentLevel.transform.childCount;
		maps = new GameObject[childCount];
		for (int i = 0; i < childCount; i++) {
			maps [i] = currentLevel.transform.GetChild (i).gameObject;
		}

		for (int i = 0; i < maps.Length; i++) {
			Vector2 [] vectorArray = maps [i].GetComponent<PolygonCollider2D> ().points;

			PointsOfMapPolygon.Add (vectorArray);
		}

		for (int i = 0; i < maps.Length; i++) {

			Intencity = PointsOfMapPolygon [i].Length / 10;

			for (int j = 0; j < PointsOfMapPolygon[i].Length-5; j++) {

				if (j > 15 && j % Intencity == 0)
				{
					for (int k = 0; k < howMuchToPlant; k++) {
						GameObject newCoin = Instantiate(coinPrefab, maps [i].transform);
						newCoin.transform.localPosition = new Vector2 (PointsOfMapPolygon [i] [j + k].x, PointsOfMapPolygon [i] [j + k].y + 0.2f);
						newCoin.transform.SetParent (transform.GetChild (Interface.LevelNumber - 1).FindChild ("Coins"));
					}

				}
			}

		}
			
	}

}
