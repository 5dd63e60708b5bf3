/*
 * Keeps one shared running score in sm; UpdateScore adds points and writes the total into
 * scoreText, which must be set first.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

    public static ScoreManager sm;

    public int score;
    public UnityEngine.UI.Text scoreText;

    private void Awake()
    {
        if (sm == null)
        {
            sm = this;
        }
        else if (sm != this)
        {
            Destroy(gameObject);
        }
    }

    public void UpdateScore(int points)
    {
        score += points;
        scoreText.text = score.ToString();
    }
}
