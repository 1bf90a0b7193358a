/*
 * Creates GameObjects for the scene builders. Make names an object, parents it when a parent is
 * given and then sets its local position, so x and y are relative to that parent. Label, Picture
 * and Button all go through Make and add Text or Image components.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Small helpers that the scene builders make their objects with.</summary>
public static class Build
{
    public static GameObject Make(string name, GameObject parent, float x = 0f, float y = 0f)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
            made.transform.SetParent(parent.transform);
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    public static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A button with its Text label as child 0.</summary>
    public static GameObject Button(string name, GameObject parent, string label)
    {
        GameObject button = Make(name, parent);
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        // The label is parented before anything else is added to the button, which makes it child
        // 0. LevelScene's Caption relies on that index, and children added later, such as a Price
        // object, do not move it.
        Label("Text", button, label);
        return button;
    }

    public static Image Picture(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Image>();
    }
}
