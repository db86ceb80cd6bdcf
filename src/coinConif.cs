/*
 * Flies a coin toward the object named obgHUDCoin while shrinking it, and destroys it once within
 * 0.5 units.
 */
using UnityEngine;

public class coinConif : MonoBehaviour
{
    private Transform coinHud;
    private Vector2 trajetoria;

    void Start()
    {
        
    }

    void Update()
    {
        coinHud = GameObject.Find("obgHUDCoin").transform;
        transform.position = Vector3.MoveTowards(transform.position, coinHud.position, Time.deltaTime * 25);
        // Lerping with factor deltaTime × 3.5 removes a share of the current scale each frame, not
        // a fixed amount.
        transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, Time.deltaTime * 3.5f);
        if(Vector3.Distance(transform.position, coinHud.position) <= 0.5f)
        {
            Destroy(gameObject);
        }
        
    }
}
