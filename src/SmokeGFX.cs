/*
 * Keeps the object at its start position every frame, even when its parent moves.
 */
using UnityEngine;

public class SmokeGFX : MonoBehaviour
{
    private Vector2 startPos;
    void Start()
    {
        startPos = transform.position;
        
    }

    void Update()
    {
        transform.position = startPos;
    }
}
