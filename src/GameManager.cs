/*
 * Stores itself in the static gm on Awake, and on request plays the menu clip through its music
 * source.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager gm;
    public AudioSource musica;
    public AudioClip musicaMenu;

    void Awake()
    {
        gm = this;
    }

    public void TocarMusicaMenu()
    {
        musica.clip = musicaMenu;
        musica.Play();
    }
}
