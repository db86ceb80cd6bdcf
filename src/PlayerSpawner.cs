using UnityEngine;

public class PlayerSpawner : MonoBehaviour
{
    public GameObject[] players;
    
    void Awake()
    {
            // Only the first prefab is spawned, so players needs at least one entry.
            Instantiate(players[0], transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
