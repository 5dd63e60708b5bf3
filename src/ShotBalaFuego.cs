/*
 * Moves a projectile upward and leaves a trail of smokeGFX copies parented to it. Start spawns the
 * first copy, and FixedUpdate adds another each time the shot has risen 0.2 units. When the shot
 * touches a Roof-tagged object, it stops, waits a second, turns itself and its trail red, and is
 * destroyed a second later. When it touches an Ovni or Hexagon, it splits that object and is
 * destroyed at once, followed by ShotManager.shm.DestroyShot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShotBalaFuego : MonoBehaviour
{

    private Vector2 startPos;
    private float speed = 4;
    public List<GameObject> fires = new List<GameObject>();
    public GameObject smokeGFX;
    
    void Start()
    {
        startPos = transform.position;
        var firstfire = Instantiate(smokeGFX,transform.position,Quaternion.identity);
        firstfire.transform.parent = transform;
        fires.Add(firstfire);
    }

    void Update()
    {

    }

    void FixedUpdate()
    {
        transform.position += Vector3.up * speed * Time.deltaTime;
        // At speed 4, a 0.2 gap takes 0.05 seconds of travel. Resetting startPos measures the next
        // gap from this spawn point.
        if ((transform.position.y - startPos.y  ) >= 0.2f)
        {
            var newfire = Instantiate(smokeGFX, transform.position, Quaternion.identity);
            newfire.transform.parent = transform;
            fires.Add(newfire);
            startPos = transform.position;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name.Equals("DestroyOvni")){
            OvniManager.bm.Bomb(4);
        }
        if (other.gameObject.name.Equals("StopOvni")){
            FreezeManager.fm.StartFreeze(6);
        }
        if (other.gameObject.tag == "Roof")
        {
            StartCoroutine(DestroyAncle());
        }

        if (other.gameObject.tag != ("Player") )
        {
            if (other.gameObject.tag == ("Ovni"))
            {
                other.gameObject.GetComponent<Ovni>().Split();
                Destroy(gameObject);
                ShotManager.shm.DestroyShot();
            }
            if (other.gameObject.tag == ("Hexagon"))
            {
                other.gameObject.GetComponent<Hexagon>().Split();
                Destroy(gameObject);
                ShotManager.shm.DestroyShot();
            }
        }
    }
    IEnumerator DestroyAncle()
    {
        // With speed at zero, the shot stops moving, so no new trail pieces spawn while it waits.
        speed = 0;
        yield return new WaitForSeconds(1);
        GetComponentInParent<SpriteRenderer>().color = Color.red;
        foreach (var fire in fires)
        {
            fire.GetComponent<SpriteRenderer>().color = Color.red;
        }
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
        ShotManager.shm.DestroyShot();
    }
}
