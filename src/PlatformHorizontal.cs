/*
 * On wake, records the local positions of the second and third children as two targets and
 * detaches both children to the scene root. Update is empty, so nothing moves.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatformHorizontal : MonoBehaviour
{
    GameObject marker1, marker2;
    Vector3 target1, target2;
    public bool isMoving = true, is1 = false, is2 = true;
    public float timer = 0, holdTimer = 3;
    void Awake()
    {
        marker1 = transform.GetChild(1).gameObject;
        marker2 = transform.GetChild(2).gameObject;
        target1 = marker1.transform.localPosition;
        target2 = marker2.transform.localPosition;
        marker1.transform.SetParent(null);
        marker2.transform.SetParent(null);

        print(target1 + "and" + target2);
    }

	
	void Update ()
    {

    }
}
