/*
 * Spawns one enemy prefab at a time at a random x position at the spawner's height. A coroutine
 * moves it down 0.5 units every second until Update releases it at or below y 4.4. On release the
 * enemy gets its force, is added to OvniManager's list and is retagged "Ovni". After timeSpawn
 * seconds the coroutine calls NewEnemies again, so each spawn starts the next one.
 */
using UnityEngine;
using System.Collections;

public class EnemiesSpawn : MonoBehaviour {

    /// <summary>
    /// Only one spawner is kept: a second instance destroys its own GameObject in Awake.
    /// </summary>
    public static EnemiesSpawn bs;

    public GameObject[] ovnisPrefab;
    public GameObject[] hexagonsPrefab;
    private GameObject ovni;
    private GameObject hexagon;

    /// <summary>
    /// Update sets this true when it releases an enemy. OnTriggerStay2D sets it false while an
    /// untagged collider stays in the trigger.
    /// </summary>
    public bool free;
    private int dificulty;

    /// <summary>
    /// Seconds to wait after a descent before the next spawn. IncreaseDificulty lowers it.
    /// </summary>
    private float timeSpawn = 3;

    private void Awake()
    {
        if (bs == null)
        {
            bs = this;
        }
        else if (bs != this)
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        if(ovni != null)
        {
            // The enemy moves in 0.5-unit steps, so it is released on the first step that reaches
            // 4.4 or lower. Retagging it "Ovni" also stops it from clearing free in
            // OnTriggerStay2D.
            if(ovni.transform.position.y <= 4.4f && !free)
            {
                free = true;

                ovni.GetComponent<Ovni>().StartForce(ovni);

                OvniManager.bm.ovnis.Add(ovni);

                ovni.gameObject.tag = "Ovni";
                
                // The enemy is renamed after its current sprite only when its Ovni component lists
                // sprites.
                if(ovni.GetComponent<Ovni>().sprites.Length > 0)
                {
                    ovni.name = ovni.GetComponent<SpriteRenderer>().sprite.name;
                }

                // Clearing the field lets NewEnemies spawn the next enemy.
                ovni = null;
            }
        }
    }

    public void NewEnemies()
    {
        // No spawn happens while the game is frozen, while an enemy is still descending, or while
        // the pause object is shown.
        if(!FreezeManager.fm.freeze && ovni == null && !GameManager.gm.pauseObject.activeInHierarchy){
            ovni = Instantiate(ovnisPrefab[Random.Range(0, ovnisPrefab.Length)], new Vector2(AleatoryPosition(), transform.position.y), Quaternion.identity);
            // The "Untagged" tag marks the enemy as descending, and OnTriggerStay2D checks for it.
            ovni.gameObject.tag = "Untagged";
            StartCoroutine(MoveDown());
        }
    }

    private float AleatoryPosition()
    {
        // The float overload includes both ends, so x can be anywhere from -7.05 to 7.05.
        return UnityEngine.Random.Range(-7.05f, 7.05f);
    }

    public void IncreaseDificulty()
    {
        // The first call resets the delay to 3, and each later call takes 0.1 off. For example,
        // the tenth call leaves it at about 2.1.
        dificulty++;

        if(dificulty == 1)
        {
            timeSpawn = 3;
        }
        else
        {
            timeSpawn = timeSpawn - 0.1f;
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Untagged")
        {
            free = false;
        }
    }

    public IEnumerator MoveDown()
    {
        if (ovni != null) { 
            yield return new WaitForSeconds(1);

            // The loop ends when Update sets free. A freeze breaks out early and leaves the enemy
            // where it is.
            while (!free)
            {
                if (FreezeManager.fm.freeze)
                {
                    break;
                }

                ovni.transform.position = new Vector2(ovni.transform.position.x, ovni.transform.position.y - 0.5f);

                yield return new WaitForSeconds(1);
            }

            yield return new WaitForSeconds(timeSpawn);
            // The chain goes on only if the enemy was released. After a freeze break with free
            // still false, no new spawn happens until NewEnemies is called again.
            if (free)
            {
                NewEnemies();
            }
        }
    }
}
