using UnityEngine;

/// <summary>
/// A saucer: pushed off when the spawner lets it go, held still by a freeze, split by a hit.
/// </summary>
public class Ovni : MonoBehaviour {

    public Sprite[] sprites = new Sprite[0];
    public GameObject smallerOvni;
    public bool right;
    public float force = 3;
    private Rigidbody2D rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        if (sprites.Length > 0)
        {
            GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
        }
    }

    private void Update()
    {
        rb.simulated = !FreezeManager.fm.freeze;
    }

    /// <summary>
    /// Pushes the saucer up and to the side that right picks; the physics carries it from there.
    /// </summary>
    public void StartForce(GameObject ovni)
    {
        ovni.GetComponent<Rigidbody2D>().AddForce(new Vector2(right ? force : -force, force));
    }

    /// <summary>
    /// Two smaller saucers go off to both sides; the smallest has none and just vanishes.
    /// </summary>
    public void Split()
    {
        if (smallerOvni != null)
        {
            foreach (bool side in new[] { false, true })
            {
                var half = Instantiate(smallerOvni, transform.position, Quaternion.identity);
                half.tag = "Ovni";
                half.GetComponent<Ovni>().right = side;
                half.GetComponent<Ovni>().StartForce(half);
                OvniManager.bm.ovnis.Add(half);
            }
        }
        OvniManager.bm.ovnis.Remove(gameObject);
        Destroy(gameObject);
        FindObjectOfType<Flags>().InstaciateFlag();
    }
}
