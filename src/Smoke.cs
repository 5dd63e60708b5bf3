/*
 * Grows the Y scale by 4 per second and stops once it reaches 5.5.
 */
using UnityEngine;

public class Smoke : MonoBehaviour
{

    void Update()
    {

    }

    void FixedUpdate()
    {
        if (transform.localScale.y < 5.5f)
        {
            transform.localScale += Vector3.up * Time.deltaTime * 4;
        }
    }
}
