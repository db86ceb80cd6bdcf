/*
 * When the player enters this trigger, plays the dog clip if isDog is set, otherwise a random horn
 * clip from buzinas.
 */
using System.Collections.Generic;
using UnityEngine;

public class dogSound : MonoBehaviour
{
    public bool isDog;
    public List<AudioClip> buzinas;
    public AudioSource dog;
    public AudioSource buzina;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (isDog)
            {
                dog.Play();
            }
            else
            {
                // The int upper bound is exclusive, so any index from 0 to Count - 1 can come up;
                // an empty list throws here.
                buzina.clip = buzinas[Random.Range(0, buzinas.Count)];
                buzina.Play();
            }

        }
        
    }
}
