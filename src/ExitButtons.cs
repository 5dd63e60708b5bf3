using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class ExitButtons : MonoBehaviour, IPointerUpHandler{

    public AudioSource buttons;

    /*Función que detecta cuando se suelta el botón*/
    public void OnPointerUp(PointerEventData eventData)
    {
        //Salir
        if ((gameObject.name.Equals("ExitButton")))
        {
            buttons.Play();
            // Application.Quit does nothing in the editor.
            Application.Quit();
        }
    }
}
