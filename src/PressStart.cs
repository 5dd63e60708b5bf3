using UnityEngine;

public class PressStart : MonoBehaviour
{
	public GameObject startText;
	private float time;
    // Start is called before the first frame update
    public void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		// The text shows while elapsed time rounds to an even second. Example: 0.4s gives 0 and
		// shows it, 1.2s gives 1 and hides it, and 1.6s gives 2 and shows it again.
		time += Time.deltaTime;
		if (Mathf.RoundToInt(time)%2==0)
		{
			startText.SetActive(true);
		}
		else{
			startText.SetActive(false);
		}
    }
}
