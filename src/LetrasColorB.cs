/*
 * Switches this UI Image between blue and its starting color about once a second, based on the
 * time elapsed since the script started.
 */
using UnityEngine;

public class LetrasColorB : MonoBehaviour {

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
        dangerColor = Color.blue;
    }

    private void Update()
    {
        time = time + Time.deltaTime;

        // The image is blue while the rounded time is even. At 0.4 s the time rounds to 0, giving
        // blue. At 0.6 s it rounds to 1, giving the starting color.
        if (Mathf.RoundToInt(time)%2==0)
        {
            startButton.color = dangerColor;
        }
        else
        {
            startButton.color = normalColor;
        }
    }
}
