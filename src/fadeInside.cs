/*
 * Holds a target scene index, which it loads after resetting time scale, and can hide its object.
 */
using UnityEngine;

public class fadeInside : MonoBehaviour
{
    public int level;

    public void turnOff()
    {
        gameObject.SetActive(false);
    }
    public void fadeToLevel()
    {
        // A paused or slowed scale is reset to 1, while a faster one carries into the new scene.
        if(Time.timeScale <= 1)
        {
            Time.timeScale = 1;
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene(level);
    }
}
