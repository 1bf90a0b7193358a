/*
 * Cycles three child sprites as a looping traffic light through chained Invoke calls: red 3 s, red
 * plus yellow 1.5 s, green 3 s, yellow 1.5 s. isCanToGo is false from red until green.
 */
using UnityEngine;

public class TrafficLight : MonoBehaviour {
	
	private SpriteRenderer red;
	private SpriteRenderer yellow;
	private SpriteRenderer green;
	public bool isCanToGo = true;

	void Awake()
	{
		// Children 0, 1 and 2 must carry the red, yellow and green SpriteRenderers in that order.
		red = transform.GetChild (0).GetComponent<SpriteRenderer> ();
		yellow = transform.GetChild (1).GetComponent<SpriteRenderer> ();
		green = transform.GetChild (2).GetComponent<SpriteRenderer> ();
	
		yellow.color = Color.black;
		green.color = Color.black;
		Red ();
	}

	void Red()
	{
		red.color = Color.red;
		yellow.color = Color.black;
		Invoke ("RedToYellow", 3f);
		isCanToGo = false;
	}

	void RedToYellow()
	{
		yellow.color = Color.yellow;
		Invoke ("Green", 1.5f);
	}

	void Green()
	{
		red.color = Color.black;
		yellow.color = Color.black;
		green.color = Color.green;
		Invoke ("GreenToYellow", 3f);
		isCanToGo = true;
	}

	void GreenToYellow()
	{
		yellow.color = Color.yellow;
		green.color = Color.black;
		Invoke ("Red", 1.5f);
	}




}
