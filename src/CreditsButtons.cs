/*
 * When the pointer is released over the object named CreditsButton, this plays the button sound
 * and loads scene 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class CreditsButtons : MonoBehaviour, IPointerUpHandler{

    public AudioSource buttons;

    /*Función que detecta cuando se suelta el botón*/
    public void OnPointerUp(PointerEventData eventData)
    {
        if ((gameObject.name.Equals("CreditsButton")))
        {
            buttons.Play();
            // The scene is loaded by its build index, so it depends on the scene order in the
            // build settings.
            SceneManager.LoadScene(3);
        }
    }
}
