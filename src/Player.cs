using UnityEngine;

/// <summary>
/// Moves along the ground as the Right and Left buttons set horizontal, inside the saucers' range.
/// </summary>
public class Player : MonoBehaviour {

    public float horizontal;
    public float speed = 5;
    public AudioSource motor;
    public GameObject shield;
    public bool blink;

    private void Update()
    {
        float x = Mathf.Clamp(transform.position.x + horizontal * speed * Time.deltaTime, -7.05f, 7.05f);
        transform.position = new Vector2(x, transform.position.y);
    }
}
