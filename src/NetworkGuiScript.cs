/*
 * Drives the main-menu room buttons and social links. On the first enable in a process with a
 * saved UserName, the room buttons are locked, the glows are hidden, and a coroutine syncs player
 * data after one second. FixedUpdate later fades the glows in and unlocks the buttons once
 * disableButtonsOnScreen is false. The room buttons set the static gameMode (1 for a chosen room,
 * 2 for random) and switch scenes only when a UserName is saved.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NetworkGuiScript : MonoBehaviour {

    public loadGamePlayAsyncTask loadGamePlayAsyncTaskComponent;
    AudioSource clickingSound;
    [HideInInspector]
    public UserInformationManager userInformationComponent;

    /// <summary>
    /// Static, so the choice outlives this component; OnEnable resets it to 2 every time the menu
    /// is enabled.
    /// </summary>
    public static int gameMode = 2;

    public static bool isAnimationDone;
    public static bool disableButtonsOnScreen = true;

    public Image glowOne;
    public Image glowTwo;

    public Button chooseRoomButton;
    public Button RandomRoomButton;

    public Text chooseRoomButtonText;
    public Text RandomRoomButtonText;

    /// <summary>
    /// Static, so the lock-and-sync step in OnEnable runs once per process, not once per enable or
    /// per new instance; it is set only when a UserName exists.
    /// </summary>
    static bool firstRun;

    void Awake()
    {
        userInformationComponent = GameObject.Find("User Information").GetComponent<UserInformationManager>();

        // isAnimationDone is static, so after the first unlock FixedUpdate never re-enables the
        // buttons; a later instance must unlock them here.
        if (!disableButtonsOnScreen)
        {
            chooseRoomButton.interactable = true;
            RandomRoomButton.interactable = true;
        }
        chooseRoomButtonText.text = hagwallah_strings.chooseRoomString;
        RandomRoomButtonText.text = hagwallah_strings.nearestRoomString;
    }

    void Start()
    {
        clickingSound = GameObject.Find("soundManager").GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        if (PlayerPrefs.HasKey("UserName"))
        {
            if(!firstRun)
            {
                chooseRoomButton.interactable = false;
                RandomRoomButton.interactable = false;

                glowOne.canvasRenderer.SetAlpha(0.0f);
                glowTwo.canvasRenderer.SetAlpha(0.0f);

                StartCoroutine(getPlayerData());
                firstRun = true;
            }
        }

        gameMode = 2;
    }

    IEnumerator getPlayerData()
    {
        yield return new WaitForSeconds(1.0f);
        userInformationComponent.syncPlayerData();
    }

    void FixedUpdate()
    {
        // Runs a single time per process: after isAnimationDone is set, no instance fades the
        // glows or unlocks the buttons here again.
        if (!disableButtonsOnScreen && !isAnimationDone) {
            glowOne.CrossFadeAlpha(1.0f, 1.0f, false);
            glowTwo.CrossFadeAlpha(1.0f, 1.0f, false);

            chooseRoomButton.interactable = true;
            RandomRoomButton.interactable = true;

            isAnimationDone = true;
        }
    }

    public void ourWebsiteLinkGuiEventButton()
    {
        clickingSound.Play();
        Application.OpenURL("http://links.example/website");
    }

    public void twitterLinkGuiEventButton()
    {
        clickingSound.Play();
        Application.OpenURL("http://links.example/twitter");
    }
    public void instagramLinkGuiEventButton()
    {
        clickingSound.Play();
        Application.OpenURL("https://links.example/instagram");
    }

    public void chooseRoomGuiEventButton()
    {
        clickingSound.Play();
        gameMode = 1;

        if(PlayerPrefs.HasKey("UserName"))
        {
            loadGamePlayAsyncTaskComponent.SwitchScene();
        }
    }

    public void randomRoomGuiEventButton()
    {
        clickingSound.Play();
        gameMode = 2;
        if (PlayerPrefs.HasKey("UserName"))
        {
            loadGamePlayAsyncTaskComponent.SwitchScene();
        }
    }
}
