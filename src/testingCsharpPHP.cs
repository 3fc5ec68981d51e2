using UnityEngine;



/// <summary>
/// Has no behaviour; Start and OnGUI are both empty.
/// </summary>
public class testingCsharpPHP : MonoBehaviour {

	// Use this for initialization
	public void Start () {
    }

    void OnGUI () {
            
	}
}
