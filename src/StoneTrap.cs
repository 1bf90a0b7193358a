/*
 * Respawns a stone every 8 seconds. Each stone clones itself back to its recorded spawn spot, then
 * destroys itself after 10.2 seconds.
 */
using UnityEngine;

public class StoneTrap : MonoBehaviour
{
    Vector3 spawnPosition;

    void Start()
    {
        spawnPosition = transform.localPosition;
    }

    void Awake()
    {
        Invoke("Create", 8.0f);


        Destroy(gameObject, 10.2f);
    }

    void Create()
    {
        GameObject newStone = Instantiate(gameObject, transform.parent);
        newStone.transform.localPosition = spawnPosition;
    }
	
	void Update ()
    {
	
	}
}
