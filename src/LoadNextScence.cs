using UnityEngine;
using UnityEngine.SceneManagement;

using System.Collections;


/// <summary>
/// Starts loading build index 1 as soon as this scene starts, with no delay.
/// </summary>
public class LoadNextScence : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// at the end of the loading scene load the next one
			SceneManager.LoadSceneAsync(1);
	}


	void Update () {

	}
	
	IEnumerator loadNextScene() {
 
		yield return new WaitForSeconds(1);
		SceneManager.LoadSceneAsync(1);
	}
}
