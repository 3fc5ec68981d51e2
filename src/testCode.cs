using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;


public class testCode : MonoBehaviour {

    public GameObject carMode_ROOT;
    public GameObject flags_ROOT;

	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Returns from the flags view to the car mode view by swapping which root is active.
    /// </summary>
    public void backToCarMod(){

        carMode_ROOT.SetActive(true);
        flags_ROOT.SetActive(false);

    }
}
