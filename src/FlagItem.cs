/*
 * Drives a falling flag pickup that shows a sprite picked at random from flagsSprites. When it
 * reaches Ground it stops and is removed after fifteen seconds. When it touches the Player it
 * passes its sprite name to the FlagManager found in Awake, adds a random score, shows a pop-up
 * with that score, increments the caught-flag count and destroys itself. Awake runs before Start,
 * so sr is set by the time the sprite is picked.
 */
using UnityEngine;


public class FlagItem : MonoBehaviour
{
    /// <summary>
    /// Set once the item touches Ground; from then on Update stops moving it down.
    /// </summary>
    bool inGround;
    /// <summary>
    /// Must hold at least one sprite: Random.Range(0, 0) returns 0, and indexing an empty array
    /// throws.
    /// </summary>
    public Sprite[] flagsSprites;
    SpriteRenderer sr;

    /// <summary>
    /// Found by a scene search in Awake rather than through the static fms; if no FlagManager
    /// exists this stays null and a pickup throws.
    /// </summary>
    FlagManager flagImage;

    private void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        flagImage = FindObjectOfType<FlagManager>();
    }
    void Start()
    {
        // The integer Random.Range excludes its upper bound, so with 24 sprites the index runs 0
        // to 23; the GameObject then takes the sprite's name.
        sr.sprite = flagsSprites[Random.Range(0, flagsSprites.Length)];
        gameObject.name = sr.sprite.name;
    }

    void Update()
    {
       if(!inGround)
        {
            transform.position += Vector3.down * Time.deltaTime * 2;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Ground and Player are exclusive branches, so an object tagged Ground never counts as a
        // pickup.
        if (other.gameObject.tag == "Ground")
        {
            inGround = true;
            Destroy(gameObject, 15);
        }

        else if (other.gameObject.tag == "Player")
        {
            //score random entre 500 e 1000
            int points = Random.Range(500, 1000);
            
            //nome da bandeira para pegar no flag Manager
            if(sr.sprite.name.Equals("Flag_1"))
            {
                // The chain forwards the sprite name unchanged only when it is one of Flag_1 to
                // Flag_24; any other name activates nothing, but the scoring below still runs.
                flagImage.CurrentFlag("Flag_1");
            }
            else if(sr.sprite.name.Equals("Flag_2"))
            {
                flagImage.CurrentFlag("Flag_2");
            }
            else if(sr.sprite.name.Equals("Flag_3"))
            {
                flagImage.CurrentFlag("Flag_3");
            }
            else if(sr.sprite.name.Equals("Flag_4"))
            {
                flagImage.CurrentFlag("Flag_4");
            }
            else if(sr.sprite.name.Equals("Flag_5"))
            {
                flagImage.CurrentFlag("Flag_5");
            }
            else if(sr.sprite.name.Equals("Flag_6"))
            {
                flagImage.CurrentFlag("Flag_6");
            }
            else if (sr.sprite.name.Equals("Flag_7"))
            {
                flagImage.CurrentFlag("Flag_7");
            }
            else if (sr.sprite.name.Equals("Flag_8"))
            {
                flagImage.CurrentFlag("Flag_8");
            }
            else if (sr.sprite.name.Equals("Flag_9"))
            {
                flagImage.CurrentFlag("Flag_9");
            }
            else if (sr.sprite.name.Equals("Flag_10"))
            {
                flagImage.CurrentFlag("Flag_10");
            }
            else if (sr.sprite.name.Equals("Flag_11"))
            {
                flagImage.CurrentFlag("Flag_11");
            }
            else if (sr.sprite.name.Equals("Flag_12"))
            {
                flagImage.CurrentFlag("Flag_12");
            }
            else if (sr.sprite.name.Equals("Flag_13"))
            {
                flagImage.CurrentFlag("Flag_13");
            }
            else if (sr.sprite.name.Equals("Flag_14"))
            {
                flagImage.CurrentFlag("Flag_14");
            }
            else if (sr.sprite.name.Equals("Flag_15"))
            {
                flagImage.CurrentFlag("Flag_15");
            }
            else if (sr.sprite.name.Equals("Flag_16"))
            {
                flagImage.CurrentFlag("Flag_16");
            }
            else if (sr.sprite.name.Equals("Flag_17"))
            {
                flagImage.CurrentFlag("Flag_17");
            }
            else if (sr.sprite.name.Equals("Flag_18"))
            {
                flagImage.CurrentFlag("Flag_18");
            }
            else if (sr.sprite.name.Equals("Flag_19"))
            {
                flagImage.CurrentFlag("Flag_19");
            }
            else if (sr.sprite.name.Equals("Flag_20"))
            {
                flagImage.CurrentFlag("Flag_20");
            }
            else if (sr.sprite.name.Equals("Flag_21"))
            {
                flagImage.CurrentFlag("Flag_21");
            }
            else if (sr.sprite.name.Equals("Flag_22"))
            {
                flagImage.CurrentFlag("Flag_22");
            }
            else if (sr.sprite.name.Equals("Flag_23"))
            {
                flagImage.CurrentFlag("Flag_23");
            }
            else if (sr.sprite.name.Equals("Flag_24"))
            {
                flagImage.CurrentFlag("Flag_24");
            }

            // points comes from the integer Random.Range(500, 1000), so it runs from 500 to 999,
            // and the same value goes to both the score and the pop-up.
            ScoreManager.sm.UpdateScore(points);
            PopUpManager.pop.InstanciatePopUpText(transform.position, points);
            GameManager.gm.flagsCatched++;
            Destroy(gameObject);
        }
    }

}
