/*
 * Follows the car with damped camera movement and shifts the level background slightly with the
 * car's driving. Awake finds the background for the current level and Start finds the car.
 * FixedUpdate moves both the camera and the background with SmoothDamp.
 */
using UnityEngine;

public class SmoothCamera : MonoBehaviour
{

    public Transform target;
    public GameObject bg;
    public WheelJoint2D sc;
    public float dampTime = 0.15f;
    private Vector3 velocity = Vector3.zero;
    private Vector3 bgVelocity = Vector3.zero;
    public float offsetx = 0;
    public float offsety = 0;

    void Awake()
    {
        // Level numbers start at 1 but child indices start at 0, so level 3 uses the third child
        // of LEVELS.
        bg = GameObject.Find("LEVELS").transform.GetChild(Interface.LevelNumber - 1).FindChild("BG").gameObject;

        if (Application.platform == RuntimePlatform.Android)
        {
            print("android");
        }

        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            print("WinEdot");
        }

    }

    void  Start()
    {
        target = GameObject.FindGameObjectWithTag("CAR").transform.GetChild(0);
    }

    public void AddZ()
    {
        bg.transform.localPosition += new Vector3(0, 0, 5);
    }

    public void SubZ()
    {
        bg.transform.localPosition += new Vector3(0, 0, -5);
    }

    public void SubO()
    {
        
        var renderer = bg.GetComponent<SpriteRenderer>();
        renderer.sortingOrder -= 5;
    }

    public void AddO()
    {
        var renderer = bg.GetComponent<SpriteRenderer>();
        renderer.sortingOrder += 5;
    }

    void FixedUpdate()
    {
        if (target)
        {

            Vector3 point = GetComponent<Camera>().WorldToViewportPoint(new Vector3(target.position.x, target.position.y + 0.75f, target.position.z));
            // The camera aims at the target raised by 0.75, plus the offsets. The gap between that
            // point and the world point at the viewport centre is added to the camera position,
            // and SmoothDamp closes it over about dampTime seconds.
            Vector3 delta = new Vector3(target.position.x + offsetx, target.position.y + 0.75f + offsety, target.position.z) - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
            Vector3 destination = transform.position + delta;
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);


        }

        Vector3 newV = bg.transform.position;
        // This runs only while the car is grounded. A motor speed of -300 or less aims the
        // background one unit right of the camera, and 100 or more one unit left. Otherwise its x
        // target stays unchanged.
        if(target.GetComponent<CarScript>().grounded)
        {
            if (sc.motor.motorSpeed <= -300)
                newV.x = Camera.main.transform.position.x + 1;
            else if (sc.motor.motorSpeed >= 100)
                newV.x = Camera.main.transform.position.x - 1;
                
            
        }
        bg.transform.position = Vector3.SmoothDamp(bg.transform.position, newV, ref bgVelocity, 1f);
  
    }
}
