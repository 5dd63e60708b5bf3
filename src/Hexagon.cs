using UnityEngine;

/// <summary>
/// A hexagon placed in the scene; a hit splits it like a saucer.
/// </summary>
public class Hexagon : MonoBehaviour {

    public GameObject smallerHexagon;
    public float force = 3;

    public void Split()
    {
        if (smallerHexagon != null)
        {
            foreach (float side in new[] { -force, force })
            {
                var half = Instantiate(smallerHexagon, transform.position, Quaternion.identity);
                half.tag = "Hexagon";
                half.GetComponent<Rigidbody2D>().AddForce(new Vector2(side, force));
                HexagonManager.hm.hexagons.Add(half);
            }
        }
        HexagonManager.hm.hexagons.Remove(gameObject);
        Destroy(gameObject);
        FindObjectOfType<Flags>().InstaciateFlag();
    }
}
