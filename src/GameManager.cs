using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the round: the ready sign, the clock, pause, and a new level for each caught flag.
/// </summary>
public class GameManager : MonoBehaviour {

    public static GameManager gm;

    public GameObject ready;
    public GameObject pauseObject;
    public GameObject noPause;

    public float time = 60;
    public int flagsCatched;
    private int level;

    private void Awake()
    {
        if (gm == null)
        {
            gm = this;
        }
        else if (gm != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        StartCoroutine(Ready());
    }

    /// <summary>
    /// Shows ready for 2 seconds, then starts the saucers; the spawner keeps itself going from there.
    /// </summary>
    private IEnumerator Ready()
    {
        ready.SetActive(true);
        yield return new WaitForSeconds(2);
        ready.SetActive(false);
        EnemiesSpawn.bs.NewEnemies();
    }

    private void Update()
    {
        if (!ready.activeInHierarchy)
        {
            time = Mathf.Clamp(time - Time.deltaTime, 0, time);
        }

        // FlagItem counts the caught flags; each one opens a level.
        if (flagsCatched > level)
        {
            level++;
            EnemiesSpawn.bs.IncreaseDificulty();
            FindObjectOfType<BackgroundsChange>().BackGroundChange();
        }
    }

    /// <summary>
    /// Buttons calls it on press and on release, so a second call changes nothing.
    /// </summary>
    public void GamePause()
    {
        pauseObject.SetActive(true);
        noPause.SetActive(true);
        Time.timeScale = 0;
    }

    public void NoGamePause()
    {
        pauseObject.SetActive(false);
        noPause.SetActive(false);
        Time.timeScale = 1;
    }
}
