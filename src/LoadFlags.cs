using UnityEngine;

/// <summary>
/// Index 5 is the probe, so flags must already hold at least six entries before Start.
/// </summary>
public class LoadFlags : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//check if it null or not
		if(FlagsLoader.flags[5] == null){
			
			FlagsLoader.flags = Resources.LoadAll<Texture>("flags");
		}
	}
}
