using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mirrors carImg's tint every frame, and LateUpdate picks up changes made during Update.
/// </summary>
public class WheelsMenu : MonoBehaviour {
    private Image img;
    public Image carImg;

	// Use this for initialization
	void Start ()
    {
        img = gameObject.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void LateUpdate ()
    {
        img.color = carImg.color;
	}
}
