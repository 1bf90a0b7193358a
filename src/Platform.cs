/*
 * Moves a platform back and forth between its starting local position and the position of its
 * first child, which serves as a marker. It pauses holdTime seconds at each end. Awake picks the
 * axis (vertical when the marker's local x is 0), detaches the marker and records both end
 * coordinates. Update then cycles through move out, hold, move back, hold. On either axis,
 * isMovingDown means moving out and isMovingUp means moving back.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
    
    Vector3 startSpot, targetSpot;
    float CoordinateTarget, CoordinateStart;
    bool isVertical = true;
    public float holdTime = 3.0f;
    float timer = 0.0f;
    public float Speed = 1.0f;

    bool isMovingUp = false, isMovingDown = true, isHolding = false;
    
    void Awake()
    {
        Transform marker = transform.GetChild(0);
        
        if (marker.localPosition.x == 0)
        {
            isVertical = true;
        }
        else
            isVertical = false;

        // Reparenting keeps the marker's world position. Its local position afterwards is
        // therefore in the same space as the platform's, and it stays fixed while the platform
        // moves.
        marker.SetParent(transform.parent);
        
        startSpot = transform.localPosition;

        targetSpot = marker.localPosition;
        
        if (isVertical)
        {
            CoordinateStart = startSpot.y;
            CoordinateTarget = targetSpot.y;
        }
        else
        {
            CoordinateStart = startSpot.x;
            CoordinateTarget = targetSpot.x;
        }


        print(CoordinateStart + "_" + CoordinateTarget);

    }
	
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.P))
            print("Target: " + CoordinateTarget + " | Start: " + CoordinateStart + " | Current: " + transform.localPosition);
        if (isVertical)
        {
            // Vertically, moving out means moving down. Movement stops on the first frame y drops
            // below the target, so it overshoots by up to one frame's step. A marker above the
            // start counts as reached at once.
            if(isMovingDown && !isHolding)
            {
                if (transform.localPosition.y >= CoordinateTarget)
                    transform.localPosition += new Vector3(0, -1) * Time.deltaTime * Speed;
                else
                {
                    isMovingDown = false;
                    timer = 0;
                    isHolding = true;
                    isMovingUp = true;
                }
            }

            if(isHolding)
            {
                timer += Time.deltaTime;
                
                if (timer >= holdTime)
                {
                    isHolding = false;
                }
            }

            if (isMovingUp && !isHolding)
            {
                if (transform.localPosition.y <= CoordinateStart)
                    transform.localPosition += new Vector3(0, 1) * Time.deltaTime * Speed;
                else
                {
                    isMovingUp = false;
                    timer = 0;
                    isHolding = true;
                    isMovingDown = true;
                }
            }
        }
        else
        {
            // Horizontally, moving out means toward +x. Example: start x 0, marker x 4 and Speed 1
            // take about 4 s out, then a 3 s hold.
            if (isMovingDown && !isHolding)
            {
                if (transform.localPosition.x <= CoordinateTarget)
                    transform.localPosition += new Vector3(1, 0) * Time.deltaTime * Speed;
                else
                {
                    isMovingDown = false;
                    timer = 0;
                    isHolding = true;
                    isMovingUp = true;
                }
            }

            if (isHolding)
            {
                timer += Time.deltaTime;

                if (timer >= holdTime)
                {
                    isHolding = false;
                }
            }

            if (isMovingUp && !isHolding)
            {
                if (transform.localPosition.x >= CoordinateStart)
                    transform.localPosition += new Vector3(-1, 0) * Time.deltaTime * Speed;
                else
                {
                    isMovingUp = false;
                    timer = 0;
                    isHolding = true;
                    isMovingDown = true;
                }
            }

        }
        
    }
}
