/*
 * Keeps a single pop-up manager alive across scene loads and shows or hides three pop-ups: no
 * connectivity, outdated version and kicked out. Awake keeps the first instance, reachable through
 * Instance, and destroys any later copy. Start fills the labels from hagwallah_strings and hides
 * all three panels. Each enable or disable method toggles its panel only when its active state
 * differs. The button handlers call those methods or open a web address.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class popUpManager : MonoBehaviour {

	public AudioSource clickingSound;
    string description;    
	public static bool isShowNormalPopUp = false;

    bool NoInternetConnection;

    public GameObject kickedOutPopUp;
    public GameObject outdatedVersionPopUp;
    public GameObject noConectivityPopUp;

    public Text noConnectivityText;
    public Text tryAgainText;
    public Text outdatedVersionDescription;
    public Text getLatestText;
    public Text kickedOutDescription;



    private static popUpManager instance = null;
    public static popUpManager Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        // A second copy, e.g. from reloading the scene that holds this object, is destroyed and
        // returns early, so it never replaces instance and is never kept across loads.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else {
            instance = this;
        }

        DontDestroyOnLoad(this.gameObject);
    }


    // Use this for initialization
    void Start () {

        noConnectivityText.text = hagwallah_strings.noConnectivityPopUpDescriptionString;
        tryAgainText.text = hagwallah_strings.tryAgainButtonText;
        outdatedVersionDescription.text = hagwallah_strings.newVersionUpdateString;
        getLatestText.text = hagwallah_strings.newVersionUpdateButtonString;




        kickedOutPopUp.SetActive(false);
        outdatedVersionPopUp.SetActive(false);
        noConectivityPopUp.SetActive(false);


        // Replaces any AudioSource set in the inspector with the one on the scene object named
        // soundManager, so such an object must exist when Start runs.
        clickingSound = GameObject.Find("soundManager").GetComponent<AudioSource>();
    }


    public void enableNoConectivityPopUp(){

        if(!noConectivityPopUp.activeInHierarchy){
                    noConectivityPopUp.SetActive(true);
        }

    }

    public void disableNoConectivityPopUp(){


        if(noConectivityPopUp.activeInHierarchy){
                    noConectivityPopUp.SetActive(false);
        }

    }

    public void tryAgainNoConectivityPopUpGuiEventButton(){

        disableNoConectivityPopUp();

    }


    public void enableKickedOutPopUp(string Kickername="")
    {
        if(!kickedOutPopUp.activeInHierarchy){

            // Builds the name, a space, then the localized phrase, e.g. X gives "X " followed by
            // youGotKickedBy. With the default empty name, the text starts with a space.
            StringBuilder sbTemp = new StringBuilder (Kickername);
            sbTemp.Append(" ");
            sbTemp.Append(hagwallah_strings.youGotKickedBy);
            kickedOutDescription.text= sbTemp.ToString();
            kickedOutPopUp.SetActive(true);
        }      
            
    
    }

    public void disableKickedOutPopUp()
    {

        if(kickedOutPopUp.activeInHierarchy){
            kickedOutPopUp.SetActive(false);
        }
        
    }

    public void exitKickedOutPopUpGuiEventButton(){
        disableKickedOutPopUp();

    }

    public void enableOutdatedVersionPopUp(){
        if(!outdatedVersionPopUp.activeInHierarchy){
                outdatedVersionPopUp.SetActive(true);
        }
    }

    public void disableOutdatedVersionPopUp(){
         if(outdatedVersionPopUp.activeInHierarchy){
                outdatedVersionPopUp.SetActive(false);
         }
    }

    public void getLatestVersionPopUpGuiEventButton(){
        Application.OpenURL( "https://play.google.com/store/apps/details?id=com.example.driftgame");
    }




}
