/*
 * Builds a bridge at start from its first child. It clones that child countImpair times, spaced
 * 0.176 local units apart on x. It then steps each piece's height from its neighbour by 0.02,
 * forming an arch when UpperBridge is set or a dip when it is not.
 */
using UnityEngine;

public class bridgeTime : MonoBehaviour
{
    public bool UpperBridge;
    private GameObject pieceOfBridge;
    private GameObject[] bridge;
    //!Нужно чётное
    public int countImpair = 0;
    //Смещения
    private float offsetX = 0.176f;
    private float offsetY = 0.02f;

    // Use this for initialization
    void Start()
    {
        // Holds the original piece at index 0 and its clones after it, so the array is countImpair
        // + 1 long.
        bridge = new GameObject[countImpair+1];
        pieceOfBridge = transform.GetChild(0).gameObject;
        bridge[0]= pieceOfBridge;
        for (int i = 0; i < countImpair; i++)
        {
            // Clones are parented to this object, so the template keeps child index 0. Each
            // clone's y comes from the template and its z is 0.
            GameObject nextPieceOfBridge = Instantiate(pieceOfBridge,this.transform);
            nextPieceOfBridge.transform.localPosition = new Vector3(pieceOfBridge.transform.localPosition.x + offsetX, pieceOfBridge.transform.localPosition.y);
            bridge[i + 1] = nextPieceOfBridge;
            // Because offsetX grows per clone, clone i sits at the template x plus 0.176 * (i +
            // 1).
            offsetX+=0.176f;
        }
        // Integer division, so countImpair = 6 gives middle 3; print logs it.
        int middle = countImpair / 2;
        print(middle);
        // The loop stops before the last piece, which keeps the first piece's height. With
        // countImpair = 6 and UpperBridge set, middle is 3 and the heights above piece 0 are 0,
        // 0.02, 0.04, 0.06, 0.04, 0.02, 0.
        if (UpperBridge)
        {
            for (int i = 1; i < bridge.Length - 1; i++)
                if (i <= middle)
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y + offsetY);
                }
                else if (i == middle + 1)
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y - offsetY);
                }
                else
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y - offsetY);                  
                }
        }
        else
        {
            // Mirror of the branch above: pieces descend by offsetY up to middle and climb back
            // after it.
            for (int i = 1; i < bridge.Length - 1; i++)
                if (i <= middle)
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y - offsetY);
                  
                }
                else if (i == middle + 1)
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y + offsetY);
                   
                }
                else
                {
                    bridge[i].transform.localPosition = new Vector3(bridge[i].transform.localPosition.x, bridge[i - 1].transform.localPosition.y + offsetY);
                 
                }
        }

    }
}
