/*
 * Keeps the chosen horizontal or vertical scrollbar just inside its ends. Each frame, a value of 1
 * or more becomes 0.99 and a value of 0 or less becomes 0.01.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollFixer : MonoBehaviour
{
    ScrollRect scrollRect;
    Scrollbar scrollBar;

    public bool isVertical = false;

    void Start()
    {
        scrollRect = gameObject.GetComponent<ScrollRect>();

        if (!isVertical)
            scrollBar = scrollRect.horizontalScrollbar;
        else
            scrollBar = scrollRect.verticalScrollbar;


       

    }


    void Update()
    {
        if (scrollBar.value >= 1)
        {
            scrollRect.enabled = false;
            scrollBar.value = 0.99f;
            scrollRect.enabled = true;
        }

        if (scrollBar.value <= 0)
        {
            scrollRect.enabled = false;
            scrollBar.value = 0.01f;
            scrollRect.enabled = true;
        }
    }
}
