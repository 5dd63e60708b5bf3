/*
 * When the pointer is released over the object named StartButton, this plays the button sound and
 * loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class StartButtons : MonoBehaviour, IPointerUpHandler{

    public AudioSource buttons;

    /*Función que detecta cuando se suelta el botón*/
    public void OnPointerUp(PointerEventData eventData)
    {
        if ((gameObject.name.Equals("StartButton")))
        {
            buttons.Play();
            // The scene is loaded by its build index, so it depends on the scene order in the
            // build settings.
            SceneManager.LoadScene(2);
        }
    }
}
