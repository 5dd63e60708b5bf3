/*
 * Keeps the first instance in dd across scene loads and destroys any later copy during Awake.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    public static DontDestroy dd;

    private void Awake()
    {
        if(dd == null)
        {
            dd = this; 
        }
        else if(dd != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
}
