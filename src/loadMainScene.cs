using UnityEngine;
using UnityEngine.SceneManagement;

public class loadMainScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Jumps to build scene 0 as soon as this object starts.
        SceneManager.LoadScene(0);        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
