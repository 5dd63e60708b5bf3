using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Banner : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        StartCoroutine(Main());
    }

    /// <summary>
    /// A 0.1 second pause before loading build index 1. The number comes from the scene order in
    /// Build Settings.
    /// </summary>
    public IEnumerator Main()
    {
        yield return new WaitForSeconds(0.1f);
        SceneManager.LoadScene(1);
    }
}
