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
        // This is the position restored when a shake ends; the shake writes localPosition, not the
        // follow position.
        inicialPos = new Vector3(0, 0.8f, 3.18f) ;
    }

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        // The offset is taken once at start, and only its z is used later.
        offset = transform.position - player.position;
    }

    private void LateUpdate()
    {
        // Only z follows the player, so lane changes never move the camera sideways.
        Vector3 newCameraPosition = new Vector3(transform.position.x,transform.position.y,player.position.z + offset.z);
        transform.position = newCameraPosition;
    }

    public void callShake(float d, float s)
    {
        StartCoroutine(CameraShakeCoroutine(d, s));
    }
    
    private IEnumerator CameraShakeCoroutine(float duration, float positionStrength)
    {
        float elapsed = 0f;
        float currentMagnitude = 1f;

        while (elapsed < duration)
        {
            float x = (Random.value - 0.5f) * currentMagnitude * positionStrength;
            float z = (Random.value - 0.5f) * currentMagnitude;

            transform.localPosition = inicialPos + new Vector3(x, z, 0);
            
            elapsed += Time.deltaTime;

            // Quadratic fall-off: at half the duration the magnitude is 0.25, and it reaches 0 at
            // the end. Only x is scaled by positionStrength.
            currentMagnitude = (1f - (elapsed / duration)) * (1f - (elapsed / duration));

            yield return null;
        }

        transform.localPosition = inicialPos;
    }
}
