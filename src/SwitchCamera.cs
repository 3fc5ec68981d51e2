using UnityEngine;
using UnityEngine.UI;
using Photon;

/// <summary>
/// Only the instance owned by this client does anything. Each handler checks photonView.isMine.
/// </summary>
public class SwitchCamera : Photon.MonoBehaviour {

    private Camera mainCamera; // Basic player camera on the spawned Character.
    public Camera internalCamera; // Cinematic First Person view camera on the spawned character.

    private Rect switchCameraRect;

    private float buttonPosX;
    private float buttonPosY;
    private float buttonSizeX;
    private float buttonSizeY;
    private Rect switchCamButtonRect;
    public Texture switchCamImage;

    private bool internalView;

    private Camera[] playersCameras;
    private GUIText playerCamOnViewName;

    void Start() {
        if (photonView.isMine) {

            // Square button near the right edge. On a 1000x500 screen it sits at x=920, y=195 and
            // is 60 pixels across. It is computed once, so later resizes are not picked up.
            buttonPosX = Screen.width - Screen.width * 0.08f;
            buttonPosY = Screen.height * 0.39f;
            buttonSizeX = Screen.width * 0.06f;
            buttonSizeY = buttonSizeX;

            switchCamButtonRect = new Rect(buttonPosX, buttonPosY, buttonSizeX, buttonSizeY);

            // Find the basic player camera:
            mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();

            // Find the text that will show name of the View Camera:
            playerCamOnViewName = GameObject.Find("playerCamOnViewName").GetComponent<GUIText>();
        }
    }


    // Detects if no cameras is active and set the playerCamOnViewName text to empty.
    void Update() {

        // Camera.allCameras lists only enabled cameras, so this checks for an empty list. It puts
        // the main camera back whenever nothing renders.
        if (photonView.isMine) {
            // Getting all Cameras in the scene into array:
            Camera[] allCameras = Camera.allCameras;
            // Test if there is no camera active:
            bool isAnyCameraActive = false;
            foreach(Camera tmpCam in allCameras) {
                if(tmpCam.enabled) {
                    isAnyCameraActive = true;
                }
            }
            if(!isAnyCameraActive) {
                playerCamOnViewName.text = string.Empty;
                mainCamera.GetComponent<Camera>().enabled = true;
            }
        }
    }

    void OnGUI() {
        if (photonView.isMine) {
            // The button shows only after spawning, whether or not the client is connected.
            if (hagwallaNetworkManager.playerSpwaned) {
                if (PhotonNetwork.connected) {
                    // The Button "switchCameraTo".
                    if (GUI.Button(switchCamButtonRect, switchCamImage, GUIStyle.none)) {
                        if (photonView.isMine == true) {
                            switchToInternalCamera();
                        }
                    }
                }
                else {
                    // The Button "switchCameraTo".
                    if (GUI.Button(switchCamButtonRect, switchCamImage, GUIStyle.none)) {
                        switchToInternalCamera();
                    }
                }
            }
        }       

    }

    /// <summary>
    /// Disables every camera first so only one view renders. internalView starts false, so the
    /// first press selects the internal camera.
    /// </summary>
    void switchToInternalCamera() {
        if (photonView.isMine) {
            if (internalView == false) {

                // Disable all active cameras:
                foreach (Camera tmpCam in Camera.allCameras) {
                    tmpCam.enabled = false;
                }

                // Reset the player camera on view name text:
                playerCamOnViewName.text = string.Empty;

                // Enable internal Camera:
                internalCamera.GetComponent<Camera>().enabled = true;
                internalView = true;

            }
            else {
                // Disable all active cameras:
                foreach (Camera tmpCam in Camera.allCameras) {
                    tmpCam.enabled = false;
                }

                // Reset the player camera on view name text:
                playerCamOnViewName.text = string.Empty;

                // Enable main Camera:
                mainCamera.GetComponent<Camera>().enabled = true;
                internalView = false;
            }
        }
    }
}
