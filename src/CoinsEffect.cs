using UnityEngine;

public class CoinsEffect : MonoBehaviour {

	SpriteRenderer sprite;
	public bool isGot = false;

	void Awake()
	{
		sprite = GetComponent<SpriteRenderer> ();
	}

	private void DoIt()
	{
		isGot = true;
		Destroy (gameObject, 2f);
	}

	void OnTriggerEnter2D (Collider2D trigger) 
	{ 
		if (trigger.name.Equals ("car")) 
		{
			DoIt ();
		}
	}

	void Update()
	{
		if (isGot) {
			transform.localPosition += new Vector3 (0, 0.008f, 0);
			sprite.color -= new Color32 (0, 0, 0, 8);
		}
	}
}
