/*
 * Calls iosPluginInterface.StartLookup in each lifecycle callback except Update and sets
 * blockUsers whenever it returns 1; nothing here sets the flag back to false.
 */
using UnityEngine;

public class JailbreakDetection : MonoBehaviour {

/// <summary>
/// Starts false and is only ever set to true in this class.
/// </summary>
private bool blockUsers;

void Awake(){
    if (iosPluginInterface.StartLookup() == 1){ 
		blockUsers=true;
	}
}
 
void OnEnable(){
    if (iosPluginInterface.StartLookup() == 1)
    {
		blockUsers=true;
	}
}
 
void Start(){
     if (iosPluginInterface.StartLookup() == 1){ 
		blockUsers=true;
		} 
}
 
void OnApplicationPause(bool pauseStatus){
   if (iosPluginInterface.StartLookup() == 1){   
		blockUsers=true;
} 
}
 
void OnDisable(){
    if (iosPluginInterface.StartLookup() == 1){   
		blockUsers=true;
	}
}
 
void OnDestroy(){	
    if (iosPluginInterface.StartLookup() == 1){   
		blockUsers=true;
	}
}
 
void OnApplicationQuit(){	
    if (iosPluginInterface.StartLookup() == 1){
		blockUsers=true;
		}
}	

void Update(){
}

}
