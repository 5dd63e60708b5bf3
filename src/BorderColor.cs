/*
 * Once the shared GameManager timer drops below 10, this script flashes its UI Image between its
 * starting color and yellow every 0.3 seconds. Update copies the timer each frame, and the danger
 * flag keeps the flashing coroutine from starting more than once.
 */
using UnityEngine;
using System.Collections;

public class BorderColor : MonoBehaviour {

    private float time;

    private UnityEngine.UI.Image borderColor;
    private bool danger;
    private Color normalColor;
    private Color dangerColor;

    private void Awake()
    {
        borderColor = GetComponent<UnityEngine.UI.Image>();
    }

    private void Start()
    {
        normalColor = borderColor.color;
        dangerColor = Color.yellow;
    }

    private void Update()
    {
        // Refreshing the field every frame is what lets the coroutine's loop see the countdown
        // reach zero.
        time = GameManager.gm.time;

        if (time < 10 && !danger)
        {
            StartCoroutine(Danger());
        }
    }

    private IEnumerator Danger()
    {
        //Color up
        danger = true;

        // The loop stops once the time reaches 0 or less, and the border keeps whichever color it
        // showed last.
        while (time > 0)
        {
            if (borderColor.color == normalColor)
            {
                borderColor.color = dangerColor;
            }
            else
            {
                borderColor.color = normalColor;
            }

            yield return new WaitForSeconds(0.3f);
        }
    }
}
