using UnityEngine;
using System.Collections;

/// <summary>
/// While freeze is true the spawner and the released saucers stop.
/// </summary>
public class FreezeManager : MonoBehaviour {

    public static FreezeManager fm;

    public bool freeze;

    private void Awake()
    {
        if (fm == null)
        {
            fm = this;
        }
        else if (fm != this)
        {
            Destroy(gameObject);
        }
    }

    public void StartFreeze(int seconds)
    {
        StartCoroutine(Freeze(seconds));
    }

    private IEnumerator Freeze(int seconds)
    {
        freeze = true;
        yield return new WaitForSeconds(seconds);
        freeze = false;

        // A freeze ends the spawner's descent and its chain; they go on from where they stopped.
        EnemiesSpawn.bs.StartCoroutine(EnemiesSpawn.bs.MoveDown());
        EnemiesSpawn.bs.NewEnemies();
    }
}
