using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Caches two child positions, then unparents both markers so they stay still.
/// </summary>
public class PlatformHorizontal : MonoBehaviour
{
    GameObject obj1, obj2;
    Vector3 target1, target2;
    public bool isMoving = true, is1 = false, is2 = true;
    public float timer = 0, holdTimer = 3;
    void Awake()
    {
        obj1 = transform.GetChild(1).gameObject;
        obj2 = transform.GetChild(2).gameObject;
        target1 = obj1.transform.localPosition;
        target2 = obj2.transform.localPosition;
        // SetParent(null) keeps world position, so these markers move to the scene root.
        obj1.transform.SetParent(null);
        obj2.transform.SetParent(null);

        print(target1 + "and" + target2);
    }

	
	void Update ()
    {

    }
}
