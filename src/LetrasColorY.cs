/*
 * Switches this UI Image between white and its starting color about once a second, based on the
 * time elapsed since the script started.
 */
using UnityEngine;

public class LetrasColorY : MonoBehaviour {

    private float time;
    private UnityEngine.UI.Image startButton;
    private bool danger;
    private Color normalColor;
    private Color dangerColor;

    private void Awake()
    {
        startButton = GetComponent<UnityEngine.UI.Image>();
    }

    private void Start()
    {
        normalColor = startButton.color;
        dangerColor = Color.white;
    }

    private void Update()
    {
        time = time + Time.deltaTime;

        // The image is white while the rounded time is even. At 1.2 s the time rounds to 1, giving
        // the starting color. At 1.6 s it rounds to 2, giving white.
        if (Mathf.RoundToInt(time) % 2 == 0)
        {
            startButton.color = dangerColor;
        }
        else
        {
            startButton.color = normalColor;
        }
    }
}
