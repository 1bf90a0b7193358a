using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the scripts: registers the two scene builders, steps the frames,
/// turns typed commands into button clicks, key presses and pedal presses, and moves the car as
/// the physics would.
/// </summary>
public static class Host
{
    public const float FrameSeconds = 0.02f;
    /// <summary>How far the car moves per degree of wheel turn: a wheel of radius 0.35.</summary>
    const float UnitsPerDegree = 0.35f * 3.14159f / 180f;
    static Transform landedBody;

    /// <summary>Registers the scenes once and loads scene 0.</summary>
    public static void Start()
    {
        if (PlayerLoop.SceneCount == 0)
        {
            PlayerLoop.AddScene("Menu", MenuScene.Build);
            PlayerLoop.AddScene("Level", LevelScene.Build);
        }
        SceneManager.LoadScene(0);
        PlayerLoop.LoadRequested();
    }

    /// <summary>Runs one command line.</summary>
    public static void Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "load":
                if (int.TryParse(rest, out int index))
                    SceneManager.LoadScene(index);
                else
                    SceneManager.LoadScene(rest);
                PlayerLoop.LoadRequested();
                Console.WriteLine("loaded " + rest);
                break;
            case "click":
                string[] parts = rest.Split(' ');
                int last = parts.Length - 1;
                int? argument = null;
                if (int.TryParse(parts[last], out int value))
                {
                    argument = value;
                    last--;
                }
                Console.WriteLine(Click(string.Join(" ", parts, 0, last), parts[last], argument));
                break;
            case "key":
                PlayerLoop.PressKey(Enum.Parse<KeyCode>(rest));
                Frame();
                Console.WriteLine("pressed " + rest);
                break;
            case "run":
                Run(float.Parse(rest, CultureInfo.InvariantCulture));
                Console.WriteLine("time " + Time.time.ToString("F2", CultureInfo.InvariantCulture));
                break;
            case "show":
                Console.WriteLine(Show(rest));
                break;
            case "quit":
                Application.Quit();
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    public static void Run(float seconds)
    {
        for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0; i--)
            Frame();
    }

    /// <summary>One frame of the scripts, then the physics' part.</summary>
    public static void Frame()
    {
        PlayerLoop.Step(FrameSeconds);
        Physics();
    }

    /// <summary>
    /// The active car's body lands on the map when a level starts, then moves along x with its
    /// back wheel's motor; what it passes (coins, fuel cans, the finish) gets OnTriggerEnter2D,
    /// and so does the car.
    /// </summary>
    static void Physics()
    {
        GameObject car = GameObject.FindGameObjectWithTag("CAR");
        if (car == null)
            return;
        Transform body = car.transform.GetChild(0);
        if (body != landedBody)
        {
            landedBody = body;
            body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Map").transform.GetChild(0).gameObject));
        }

        Rigidbody2D rigidbody = body.GetComponent<Rigidbody2D>();
        rigidbody.velocity = new Vector2(-body.GetComponent<WheelJoint2D>().motor.motorSpeed * UnitsPerDegree, 0f);
        float from = body.position.x;
        body.localPosition += (Vector3)rigidbody.velocity * Time.deltaTime;
        float to = body.position.x;

        List<GameObject> passed = new List<GameObject>(GameObject.FindGameObjectsWithTag("coins"));
        foreach (Transform can in GameObject.Find("Benzino").transform.Children())
            passed.Add(can.gameObject);
        passed.Add(GameObject.Find("Finish"));
        Collider2D carCollider = body.GetComponent<Collider2D>();
        foreach (GameObject other in passed)
        {
            float x = other.transform.position.x;
            if (other && (from < x && x <= to || to < x && x <= from))
            {
                body.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
                other.SendMessage("OnTriggerEnter2D", carCollider);
            }
        }
    }

    static IEnumerable<Transform> Children(this Transform parent)
    {
        Transform[] list = new Transform[parent.childCount];
        for (int i = 0; i < list.Length; i++)
            list[i] = parent.GetChild(i);
        return list;
    }

    /// <summary>An object by its path: a root's name, then child names, separated by '/'.</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        Transform found = null;
        foreach (Transform root in PlayerLoop.Roots)
            if (root.name == names[0] && found == null)
                found = root;
        for (int i = 1; found != null && i < names.Length; i++)
            found = found.Find(names[i]);
        return found == null ? null : found.gameObject;
    }

    /// <summary>
    /// What a button's On Click does: calls the method on the component of that type on the
    /// object or its nearest parent, else on the first one in the scene. A hidden or
    /// non-interactable button does nothing.
    /// </summary>
    public static string Click(string path, string target, int? argument = null)
    {
        GameObject clicked = Find(path);
        if (clicked == null)
            return path + ": not found";
        Button button = clicked.GetComponent<Button>();
        if (!clicked.activeInHierarchy || button != null && !button.interactable)
            return path + ": can't be clicked";
        string[] names = target.Split('.');
        Component owner = null;
        for (Transform t = clicked.transform; t != null && owner == null; t = t.parent)
            owner = Own(t, names[0]);
        foreach (Transform root in PlayerLoop.Roots)
            owner = owner ?? Below(root, names[0]);
        owner.GetType().GetMethod(names[1]).Invoke(owner, BindingFlags.DoNotWrapExceptions, null,
            argument == null ? null : new object[] { argument.Value }, null);
        return "clicked " + path;
    }

    static Component Own(Transform holder, string type)
    {
        foreach (Component c in holder.GetComponents<Component>())
            if (c.GetType().Name == type)
                return c;
        return null;
    }

    static Component Below(Transform top, string type)
    {
        Component found = Own(top, type);
        foreach (Transform child in top.Children())
            found = found ?? Below(child, type);
        return found;
    }

    /// <summary>
    /// The object's active state and world position, and whichever of text, colour, fill,
    /// interactable and scrollbar value it has.
    /// </summary>
    public static string Show(string path)
    {
        GameObject shown = Find(path);
        if (shown == null)
            return path + ": not found";
        StringBuilder line = new StringBuilder(path + ": active=" + shown.activeInHierarchy + " position=" + shown.transform.position);
        Text text = shown.GetComponent<Text>();
        Image image = shown.GetComponent<Image>();
        SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
        Button button = shown.GetComponent<Button>();
        Scrollbar scrollbar = shown.GetComponent<Scrollbar>();
        if (text != null)
            line.Append(" text=\"" + text.text + "\"");
        if (image != null)
            line.Append(" color=" + image.color + " fill=" + image.fillAmount.ToString(CultureInfo.InvariantCulture));
        if (sprite != null)
            line.Append(" color=" + sprite.color);
        if (button != null)
            line.Append(" interactable=" + button.interactable);
        if (scrollbar != null)
            line.Append(" value=" + scrollbar.value.ToString(CultureInfo.InvariantCulture));
        return line.ToString();
    }
}
