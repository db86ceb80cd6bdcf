/*
 * Starts a scene change by showing the fade object, giving its fadeInside component the target
 * scene index and playing its fade-in animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class fade : MonoBehaviour
{
    private Animator anim;
    public GameObject _fadeObj;
    void Start()
    {
        anim = _fadeObj.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    void FadeAbrindo()
    {
    }
    public void fadeToLevel(int n)
    {
        _fadeObj.SetActive(true);
        // _fadeObj must carry a fadeInside component, or GetComponent returns null and this line
        // throws.
        _fadeObj.GetComponent<fadeInside>().level = n;
        _fadeObj.GetComponent<Animator>().Play("fade-in-anim-certo");
    }
    public void OnFadeComplete()
    {
        Debug.Log("chegou no load");
        // Ignores any stored level and loads build index 0.
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
    public void GameScene()
    {

    }
}
