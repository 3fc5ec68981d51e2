/*
 * Runs the first-launch username screen and registers a new account with the server. Start shows
 * the username screen or the network screen depending on whether a name is stored, and fills the
 * UI texts from hagwallah_strings. The button handler sends a createUser request through the
 * manager's asyncClient and makes the input read-only. responseCheckAndAssignUsername then stores
 * the accepted name, or suggests another one if it is taken. Whenever
 * iosPluginInterface.StartLookup() returns 1, each entry point disables the input field and
 * returns early.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Links itself into UserInformationManager.usernameGuiScriptObj in Start.
/// </summary>
public class UsernameGuiScript : MonoBehaviour
{
    #region UI Text Objects
    public Text loginTitle;
    public Text username;
    public Text usernameInputFeildTip;
    public Text usernameTip;
    public Text buttonText;
    public InputField usernameInputFeild;
    public Text feedbackMessage;
    #endregion

    #region Root Game objects
    public GameObject network_GUI_ROOT;
    public GameObject usernameGui_ROOT;
    public GameObject driftMofoAsyncLoaderGameObject;
    #endregion

    #region SoundAudioSource
    AudioSource clickingSound;
    #endregion

    #region Reference to other scripts
    public UserInformationManager userInformationManagerComponent;
    #endregion


    private void Awake()
    {
        #region Awake()
        if (iosPluginInterface.StartLookup() == 1)
        {
            usernameInputFeild.interactable = false;
            return;
        }
        // Finding these objects by name replaces any references set in the inspector, so the scene
        // must contain objects with exactly these names.
        network_GUI_ROOT = GameObject.Find("NETWORK_GUI_ROOT");
        usernameGui_ROOT = GameObject.Find("USERNAME_ROOT");

        userInformationManagerComponent = GameObject.Find("User Information").GetComponent<UserInformationManager>();
        #endregion
    }

    private void Start()
    {
        #region Start()
        if (iosPluginInterface.StartLookup() == 1)
        {
            usernameInputFeild.interactable = false;
            return;
        }

        // The stored key is the same one UserInformationManager decrypts, so an existing account
        // skips straight to the network screen.
        if (PlayerPrefs.HasKey("UserName"))
        {
            usernameGui_ROOT.SetActive(false);
            network_GUI_ROOT.SetActive(true);
        }
        else
        {
            usernameGui_ROOT.SetActive(true);
            network_GUI_ROOT.SetActive(false);
        }

        clickingSound = GameObject.Find("soundManager").GetComponent<AudioSource>();

        loginTitle.text = hagwallah_strings.login;
        username.text = hagwallah_strings.username;
        usernameInputFeildTip.text = hagwallah_strings.inputUsernameHere;
        usernameTip.text = hagwallah_strings.usernameTipBottom;
        buttonText.text = hagwallah_strings.enter;

        userInformationManagerComponent.usernameGuiScriptObj = this;

        #endregion
    }

    public void newUserGUIButtonEvent()
    {
        if (iosPluginInterface.StartLookup() == 1)
        {
            usernameInputFeild.interactable = false;
            return;
        }
        clickingSound.Play();

        // An empty name sends nothing, although the click sound has already played.
        if (usernameInputFeild.text.Length == 0)
        {
            return;
        }

        // When offline, only an error message is shown and no request is queued for later.
        if (userInformationManagerComponent.asyncClient.isConnected())
        {
            requestCheckAndAssignUsername(usernameInputFeild.text);
            feedbackMessage.text = hagwallah_strings.pleaseWaitString;
        }
        else
        {
            feedbackMessage.text = hagwallah_strings.errorString;
        }

    }


    void requestCheckAndAssignUsername(string name)
    {
        #region requestCheckAndAssignUsername()
        UserInformationManager.ServerRequestMessage messageHolder;
        messageHolder = new UserInformationManager.ServerRequestMessage();

        // reqID 2 tells the server this message carries a requested new username.
        messageHolder.reqID = 2;
        messageHolder.msg = name;

        var dataToSend = JsonUtility.ToJson(messageHolder);

        // Locks the field so the name stored on success is the one that was sent.
        usernameInputFeild.readOnly = true;
        userInformationManagerComponent.asyncClient.sendData(dataToSend, AsynchronousClient.Request.createUser);
        #endregion
    }
    /// <summary>
    /// A timeout is handled as an empty reply, which shows the error text and unlocks the input.
    /// </summary>
    public IEnumerator checkAndAssignUsernameTimedOut()
    {
        #region checkAndAssignUsernameTimedOut()
        var respone = string.Empty;
        StartCoroutine(responseCheckAndAssignUsername(respone));
        yield return null;
        #endregion
    }

    public IEnumerator responseCheckAndAssignUsername(string respone)
    {
        #region responseCheckAndAssignUsername()
        if (string.IsNullOrEmpty(respone))
        {
            usernameInputFeild.readOnly = false;
            feedbackMessage.text = hagwallah_strings.errorString; // try again later
            yield return null;
        }
        else
        {
            // The reply must be an integer: 1 is success, 0 means the name is taken and anything
            // else is an error; a non-numeric reply makes int.Parse throw.
            int userAdded = int.Parse(respone);
            if (userAdded == 1)
            {
                // Stores the name with magicMashroom.Encrypt and a key that must match the one
                // UserInformationManager.getAllInfoFromServer uses for Decrypt, or the stored name
                // cannot be read back.
                string usernameTempo = magicMashroom.Encrypt(usernameInputFeild.text, "KEY_PLACEHOLDER_");
                PlayerPrefs.SetString("UserName", usernameTempo);
                PlayerPrefs.Save();

                usernameGui_ROOT.SetActive(false);
                network_GUI_ROOT.SetActive(true);

                yield return null; // its safe to quit the scene now, we know the username is valid
            }
            else if (userAdded == 0)
            {
                // if we did fail tho, and the name was taken, we will let them know so they can try a diffrent one
                feedbackMessage.text = hagwallah_strings.usernameUnavailable; // Username taken. Please use another username

                // Suggests a variant by appending a random number from 1 to 98, for example
                // "drifter" becoming "drifter42"; names longer than 10 characters are left
                // unchanged.
                if (usernameInputFeild.text.Length <= 10)
                {
                    usernameInputFeild.text = usernameInputFeild.text + UnityEngine.Random.Range(1, 99);
                }
                yield return null;
            }
            else
            {
                usernameInputFeild.readOnly = false;
                feedbackMessage.text = hagwallah_strings.errorString; // should not reach here hopefully :D, an error happened somewhere
                yield return null;
            }
            // Runs after each of the three branches, so the field is unlocked even after success
            // or a taken name.
            usernameInputFeild.readOnly = false;//you have reached here because yield null does not return the function, it just have the main thread (this one in this case) wait for the coroutine
        }
        yield return null; // this is so that the scene deosnt get reloaded before updateingUserInformations
        #endregion
    }
}
