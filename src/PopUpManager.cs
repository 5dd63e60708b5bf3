using UnityEngine;

/// <summary>
/// Shows the points of a catch where it happened; PopUpText then lifts and removes it.
/// </summary>
public class PopUpManager : MonoBehaviour {

    public static PopUpManager pop;

    public GameObject popUpText;

    private void Awake()
    {
        if (pop == null)
        {
            pop = this;
        }
        else if (pop != this)
        {
            Destroy(gameObject);
        }
    }

    public void InstanciatePopUpText(Vector3 position, int points)
    {
        var popUp = Instantiate(popUpText, position, Quaternion.identity);
        popUp.GetComponent<TextMesh>().text = points.ToString();
    }
}
