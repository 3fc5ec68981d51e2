using UnityEngine;

/// <summary>
/// Loads the flags once; index 5 is the probe of an earlier load.
/// </summary>
public class LoadFlags : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//check if it null or not
		if(FlagsLoader.flags == null || FlagsLoader.flags[5] == null){
			
			FlagsLoader.flags = Resources.LoadAll<Texture>("flags");
		}
	}
}
