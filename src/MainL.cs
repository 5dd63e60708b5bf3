using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainL : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        StartCoroutine(Main());
    }

	/// <summary>
	/// Waits one second, then loads the scene at build index 1 in Build Settings.
	/// </summary>
	public IEnumerator Main(){
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene(1);
	}
}
