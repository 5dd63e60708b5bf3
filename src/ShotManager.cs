using UnityEngine;

/// <summary>
/// Fires the shot while the Shot button is held, one at a time: the next leaves after DestroyShot.
/// </summary>
public class ShotManager : MonoBehaviour {

    public static ShotManager shm;

    public GameObject shot;
    private Player player;
    private bool shotOut;

    private void Awake()
    {
        if (shm == null)
        {
            shm = this;
        }
        else if (shm != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        player = FindObjectOfType<Player>();
        FindObjectOfType<CurrentShotImage>().CurrentShot(shot.name);
    }

    private void Update()
    {
        if (Buttons.shotButton && !shotOut)
        {
            shotOut = true;
            Instantiate(shot, player.transform.position, Quaternion.identity);
        }
    }

    public void DestroyShot()
    {
        shotOut = false;
    }
}
