/*
 * Falls at two units per second until it touches Ground, then is removed after seven seconds;
 * touching the Player turns on the Player's shield object, clears blink and removes this pickup.
 */
using UnityEngine;


public class Shield : MonoBehaviour
{
    bool inGround;
    void Update()
    {
        if (!inGround)
        {
            transform.position += Vector3.down * Time.deltaTime * 2;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Ground")
        {
            inGround = true;
            Destroy(gameObject, 7);
        }

        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<Player>().shield.SetActive(true);
            other.gameObject.GetComponent<Player>().blink = false;
            Destroy(gameObject);
        }
    }
}
