using UnityEngine;

/// <summary>
/// A pedal: clickedIs is true while it is pressed. The scene's pointer-down and pointer-up events
/// call ClickDown and ClickUp.
/// </summary>
public class ControlButton : MonoBehaviour {
    public bool clickedIs = false;

    public void ClickDown() {
        clickedIs = true;
    }

    public void ClickUp() {
        clickedIs = false;
    }
}
