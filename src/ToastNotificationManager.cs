/*
 * Shows a text message that then fades out; OnEnable blanks and hides the text each time the
 * object is enabled.
 */
using UnityEngine;

public class ToastNotificationManager : MonoBehaviour {

	public UnityEngine.UI.Text toastMesg;

	void Start () {

	}
	void OnEnable(){
		toastMesg.text = " ";
		toastMesg.canvasRenderer.SetAlpha(0.0f);

	}

	void Update () {

	}
	public void showToastMassege(string msgText){
		toastMesg.text = msgText;
		toastMesg.canvasRenderer.SetAlpha (1.0f);
		// Fades to invisible over four seconds, ignoring the game's time scale.
		toastMesg.CrossFadeAlpha (0.0f, 4f, true);
	}
}
