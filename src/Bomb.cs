/*
 * Falls at two units per second until it touches Ground, then is removed after seven seconds;
 * touching the Player removes it at once and calls Bomb(3) and Dynamite(3).
 */
using UnityEngine;


public class Bomb : MonoBehaviour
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
            Destroy(gameObject);
            OvniManager.bm.Bomb(3);
            HexagonManager.hm.Dynamite(3);  
        }
    }
}
