/*
 * Keeps the camera level with the player tagged "Player" along z while leaving x and y alone, and
 * can shake it on request. The z gap is captured once in Start, so the camera's starting position
 * sets how far it trails.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private Transform player;
    private Vector3 offset;
    private Vector3 inicialPos;
    
    private void Awake()
    {
        inicialPos = new Vector3(0, 0.8f, 3.18f) ;
    }

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        offset = transform.position - player.position;
    }

    private void LateUpdate()
    {
        // Runs after movement each frame and changes only z, so the x and y the shake writes are
        // kept.
        transform.position = new Vector3(transform.position.x,transform.position.y,player.position.z + offset.z);
    }

    public void callShake(float duration, float positionStrength)
    {
        StartCoroutine(CameraShakeCoroutine(duration, positionStrength));
    }
    
    private IEnumerator CameraShakeCoroutine(float duration, float positionStrength)
    {
        float elapsed = 0f;
        float currentMagnitude = 1f;

        while (elapsed < duration)
        {
            // Each axis spans ±0.5 times the current magnitude, and positionStrength scales only
            // the horizontal jitter.
            float x = (Random.value - 0.5f) * currentMagnitude * positionStrength;
            float y = (Random.value - 0.5f) * currentMagnitude;

            transform.localPosition = inicialPos + new Vector3(x, y, 0);
            
            elapsed += Time.deltaTime;

            // Quadratic falloff: halfway through a 1 s shake the factor is (1 - 0.5)² = 0.25, so
            // the jitter eases toward zero.
            currentMagnitude = (1f - (elapsed / duration)) * (1f - (elapsed / duration));

            yield return null;
        }

        transform.localPosition = inicialPos;
    }
}
