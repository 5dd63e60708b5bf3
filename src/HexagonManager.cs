using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists the hexagons: the scene places them, and their halves join when they split.
/// </summary>
public class HexagonManager : MonoBehaviour {

    public static HexagonManager hm;

    public List<GameObject> hexagons = new List<GameObject>();

    private void Awake()
    {
        if (hm == null)
        {
            hm = this;
        }
        else if (hm != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        hexagons.AddRange(GameObject.FindGameObjectsWithTag("Hexagon"));
    }

    /// <summary>
    /// Splits the oldest count hexagons, or all of them when there are fewer; their halves are left.
    /// </summary>
    public void Dynamite(int count)
    {
        foreach (GameObject hexagon in hexagons.GetRange(0, System.Math.Min(count, hexagons.Count)))
        {
            hexagon.GetComponent<Hexagon>().Split();
        }
    }
}
