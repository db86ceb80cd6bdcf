/*
 * Moves an object onto one of three lanes at x = -3, 0 or 3, and hides a coin when it collides
 * with an obstacle.
 */
using UnityEngine;

public class ChangeLane : MonoBehaviour
{
    public bool isCar;
    public bool isCoin;
    public void PositionLane()
    {
        // The int upper bound is exclusive, so this yields -1, 0 or 1, and a car sent to the left
        // lane is turned 180 degrees.
        int newLane = Random.Range(-1, 2);

        if (newLane == -1)
        {
            newLane = -3;
            if (isCar)
            {
                transform.Rotate(0, 180, 0, Space.Self);
            }
        }
        else if(newLane == 1)
        {
            newLane = 3;
        }

        transform.position = new Vector3(newLane, transform.position.y, transform.position.z);
    }

    private void OnCollisionEnter(Collision other)
    {
        if (isCoin && other.gameObject.CompareTag("obstacle"))
        {
            this.gameObject.SetActive(false);
        }
    }
}
