/*
 * Loads the scene at build index 2 in the background while holding back its activation, and lets
 * it activate only after SwitchScene is called. SwitchScene sets flags that FixedUpdate and OnGUI
 * read, and OnGUI polls the load progress on every GUI event. Once a switch is requested, OnGUI
 * allows the scene to activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;


public class loadGamePlayAsyncTask : MonoBehaviour {
    AsyncOperation asyncLoadingOperation;
    float loadingComplete;

    bool readyToSwitch = false;
    bool readyToAnimate = false;

    int loadingInt;
    // Use this for initialization
    void Start () {

        StartCoroutine(Load());
    }
	
	// Update is called once per frame
	void FixedUpdate () {

        if(readyToAnimate){
            runLoadingAnimation();
        }

        if(readyToSwitch && asyncLoadingOperation.isDone ){
            readyToSwitch = false;
        }

    }

    void runLoadingAnimation(){

        readyToAnimate = false;
    }

     void OnGUI() {
         if ( asyncLoadingOperation != null ) {
                loadingComplete = asyncLoadingOperation.progress;             
         }else{
                loadingComplete = 0.0f;             
         }

         if(readyToSwitch){
             // While activation is held, Unity reports progress up to 0.9, so 0.9 gives (int)90 +
             // 10 = 100.
             loadingInt = ((int)(loadingComplete * 100.0f)) + 10;
             
             if(asyncLoadingOperation != null){
                // Activation stays off from the start of Load until this point, so the new scene
                // cannot replace the current one before SwitchScene runs.
                asyncLoadingOperation.allowSceneActivation = true;
             }
         }
     }

         IEnumerator Load() {


                //Begin to load the Scene you specify
        asyncLoadingOperation = SceneManager.LoadSceneAsync(2);
        //Don't let the Scene activate until you allow it to
        asyncLoadingOperation.allowSceneActivation = false;

            yield return asyncLoadingOperation.isDone;
             yield return loadingComplete=100.0f;

     }

     public void SwitchScene(){ 
        readyToSwitch = true;
        readyToAnimate = true;
     }
}
