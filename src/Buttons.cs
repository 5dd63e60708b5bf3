/*
 * One script serves every on-screen button and chooses its action from the GameObject's name.
 * Right and Left set the player's horizontal input and start the motor sound, and releasing either
 * one sets the input back to 0 and stops the sound. Shot keeps a static flag true while it is
 * held. Pause and NoPause call the GameManager on both press and release, so one tap reaches it
 * twice.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Buttons : MonoBehaviour, IPointerDownHandler, IPointerUpHandler{

    private Player player;

    /// <summary>
    /// Static, so it can be read without a reference. It is true only between a press and a release
    /// on the object named "Shot".
    /// </summary>
    public static bool shotButton;

    private void Awake()
    {
        player = FindObjectOfType<Player>();
    }

    /*Función que detecta cuando se pulsa el botón*/
    public void OnPointerDown(PointerEventData eventData)
    {

        // The motor sound starts only while GameManager's noPause object is inactive in the
        // hierarchy.
        if (gameObject.name.Equals("Right"))
        {
            player.horizontal = 1;

            if (!GameManager.gm.noPause.activeInHierarchy)
            {
                player.motor.Play();
            }
        }

        else if (gameObject.name.Equals("Left"))
        {
            player.horizontal = -1;

            if (!GameManager.gm.noPause.activeInHierarchy)
            {
                player.motor.Play();
            }
        }

        //Pausar el juego
        if (gameObject.name.Equals("Pause") && !GameManager.gm.ready.activeInHierarchy)
        {
            // Pausing is ignored while GameManager's ready object is active.
            GameManager.gm.GamePause();
        }

        //Proceder el juego
        if (gameObject.name.Equals("NoPause"))
        {
            GameManager.gm.NoGamePause();
        }

        else if (gameObject.name.Equals("Shot"))
        {
            shotButton = true;
        }
    }

    /*Función que detecta cuando se deja de pulsar el botón*/
    public void OnPointerUp(PointerEventData eventData)
    {
        if (gameObject.name.Equals("Right") || gameObject.name.Equals("Left"))
        {
            // Either button resets the input to 0, even if the other direction button is still
            // held.
            player.horizontal = 0;
            player.motor.Stop();
        }

        //Pausar el juego
        if (gameObject.name.Equals("Pause") && !GameManager.gm.ready.activeInHierarchy)
        {
            GameManager.gm.GamePause();
        }

        //Proceder el juego
        if (gameObject.name.Equals("NoPause"))
        {
            GameManager.gm.NoGamePause();
        }

        else if (gameObject.name.Equals("Shot"))
        {
            shotButton = false;
        }
    }
}
