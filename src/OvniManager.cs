using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists the saucers the spawner has let go and their halves.
/// </summary>
public class OvniManager : MonoBehaviour {

    public static OvniManager bm;

    public List<GameObject> ovnis = new List<GameObject>();

    private void Awake()
    {
        if (bm == null)
        {
            bm = this;
        }
        else if (bm != this)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Splits the oldest count saucers, or all of them when there are fewer; their halves are left.
    /// </summary>
    public void Bomb(int count)
    {
        foreach (GameObject ovni in ovnis.GetRange(0, System.Math.Min(count, ovnis.Count)))
        {
            ovni.GetComponent<Ovni>().Split();
        }
    }
}
