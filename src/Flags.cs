/*
 * Spawns flagItem here on InstaciateFlag, but only while no object tagged Flag exists.
 */
using UnityEngine;

public class Flags : MonoBehaviour
{
    public GameObject flagItem;

    public void InstaciateFlag()
    {
        int numFlags = GameObject.FindGameObjectsWithTag("Flag").Length;

        if(numFlags == 0)
        {
            Instantiate(flagItem, transform.position, Quaternion.identity);
        }   
    }
}
