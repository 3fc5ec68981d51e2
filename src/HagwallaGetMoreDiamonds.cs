/*
 * Shows a full-screen diamond shop drawn with Unity's immediate-mode GUI while showMeSomeDiamonds
 * is true, and passes the chosen package id to Purchaser.BuyConsumable. Start computes every
 * rectangle once from the screen size. OnGUI draws those rectangles each frame and records in
 * ChosenPackage which of the six cards was pressed. Update reads the first touch: a horizontal
 * drag past minSwipeDistX slides the card strip through repeated Invoke steps and marks the
 * gesture as a swipe, while a touch that ends without a swipe triggers the purchase and clears the
 * choice. One instance is kept through the static Instance, and in build index 2 FixedUpdate links
 * it to that scene's network manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HagwallaGetMoreDiamonds : MonoBehaviour
{
	public hagwallaNetworkManager networkManager;
	public GameObject getMoreDiamonds_ROOT;
	public GameObject carMod_ROOT;
	public Purchaser purchaserComponent;

	[HideInInspector]
	public AudioSource clickingSound;

	public GUISkin getMoreDiamondsSkin;
	public Texture backgroundTexture;
	public Texture tooltipUpBackgroundTexture;
	public Texture tooltipDownBackgroundTexture;
	public Texture closeWindowButtonTexture;
	public Texture coinsImage;
	public Texture diamondsImage;
	public Texture cardTexture;
	public Texture2D cardTextureiOS;
	public Texture2D cardTextureiOSClicked;
	public Texture cardOneDiamondStack;
	public Texture cardTwoDiamondStack;
	public Texture cardThreeDiamondStack;
	public Texture cardFourDiamondStack;
	public Texture cardFiveDiamondStack;
	public Texture cardSixDiamondStack;
	public Texture cardButtonBackgroundTexture;
	public Texture cardOneButtonTexture;
	public string packageOnePriceString = string.Empty;
	public string packageTwoPriceString = string.Empty;
	public string packageThreePriceString = string.Empty;
	public string packageFourPriceString = string.Empty;
	public string packageFivePriceString = string.Empty;
	public string packageSixPriceString = string.Empty;










	/// <summary>
	/// Horizontal distance in screen pixels that a touch must move from its start before it counts
	/// as a swipe; Update compares only the x offset against it.
	/// </summary>
	float minSwipeDistX = 50f;


	Rect backgroundRect;
	/// <summary>
	/// UV rectangle for the tiled background, set in Start; values above 1 make the texture repeat,
	/// because OnGUI sets its wrap mode to Repeat.
	/// </summary>
	Rect backgroundTextureCoords;
	Rect tooltipUpBackgroundRect;
	Rect tooltipDownBackgroundRect;

	Rect closeWindowButtonRect;

	Rect titleRect;
	Rect coinsDisplayRect;
	Rect diamondsDisplayRect;

	Rect coinsImageRect;
	Rect diamondsImageRect;

	Rect cardOneRect;
	Rect cardTwoRect;
	Rect cardThreeRect;
	Rect cardFourRect;
	Rect cardFiveRect;
	Rect cardSixRect;

	/// <summary>
	/// Holds all six cards and is twice the screen width. Card rects are relative to its origin, so
	/// changing its x in the swipe animations slides every card together. It starts at -0.05 of the
	/// width, so card one at 0.1 appears at 0.05 on screen.
	/// </summary>
	Rect cardsGUIGroup;


	Rect cardOneDiamondIconRect;
	Rect cardOneNumberOfDiamondsRect;
	Rect cardOneDiamondStackRect;
	Rect cardOneButtonBackgroundRect;
	Rect cardOneButtonTextRect;

	Rect cardTwoDiamondIconRect;
	Rect cardTwoNumberOfDiamondsRect;
	Rect cardTwoDiamondStackRect;
	Rect cardTwoButtonBackgroundRect;
	Rect cardTwoButtonTextRect;

	Rect cardThreeDiamondIconRect;
	Rect cardThreeNumberOfDiamondsRect;
	Rect cardThreeDiamondStackRect;
	Rect cardThreeButtonBackgroundRect;
	Rect cardThreeButtonTextRect;

	Rect cardFourDiamondIconRect;
	Rect cardFourNumberOfDiamondsRect;
	Rect cardFourDiamondStackRect;
	Rect cardFourButtonBackgroundRect;
	Rect cardFourButtonTextRect;

	Rect cardFiveDiamondIconRect;
	Rect cardFiveNumberOfDiamondsRect;
	Rect cardFiveDiamondStackRect;
	Rect cardFiveButtonBackgroundRect;
	Rect cardFiveButtonTextRect;

	Rect cardSixDiamondIconRect;
	Rect cardSixNumberOfDiamondsRect;
	Rect cardSixDiamondStackRect;
	Rect cardSixButtonBackgroundRect;
	Rect cardSixButtonTextRect;





	/// <summary>
	/// Found by name in OnEnable; OnGUI reads its coin and ruby values every frame while the shop
	/// shows.
	/// </summary>
	public UserInformationManager userInformationComponent;
	/// <summary>
	/// OnGUI enables this camera while the shop is shown and disables it once the shop is hidden.
	/// </summary>
	public Camera getMoreDiamondsCamera;


	/// <summary>
	/// Master switch for the shop: OnGUI draws only while it is true, and Update handles touches
	/// only then. The close button sets it false; nothing in this class sets it true.
	/// </summary>
	public bool showMeSomeDiamonds;

	private static HagwallaGetMoreDiamonds instance = null;
	public static HagwallaGetMoreDiamonds Instance {
		get { return instance; }
	}



	/// <summary>
	/// Package id of the last card pressed in OnGUI, or empty when none is pressed. It is an
	/// ObscuredString that accepts plain string assignment and comparison; sortOutButtonClicked
	/// reads it and then empties it.
	/// </summary>
	CodeStage.AntiCheat.ObscuredTypes.ObscuredString ChosenPackage = string.Empty;

	/// <summary>
	/// Screen position where the current touch began; the swipe distance is measured from it.
	/// </summary>
	Vector2 startPos;
	/// <summary>
	/// Set once the current touch passes the swipe threshold, so that releasing it doesn't buy the
	/// card under the finger; reset when a new touch begins.
	/// </summary>
	bool iAmSwiping;





	void Awake()
	{
		// A second copy destroys its whole GameObject and returns, so Instance keeps pointing at
		// the first copy that woke.
		if (instance != null && instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance = this;
		}
	}


	void Start ()
	{
		clickingSound = GameObject.Find( "soundManager" ).GetComponent<AudioSource> ();
		backgroundRect = new Rect (0, 0, Screen.width, Screen.height);
		// Tiles the background at half its pixel size: at 1920x1080 with a 512x512 texture the UV
		// width is (1920/512)*2 = 7.5 and the height about 4.22, so 7.5 copies fit across.
		backgroundTextureCoords = new Rect (0f, 0f, (backgroundRect.width /
		                                             backgroundTexture.width) * 2f, 
			(backgroundRect.height /
			 backgroundTexture.height) * 2f);


		// The top and bottom bands are each a sixth of the screen height by integer division: at
		// 1080 high each is 180 px, and the bottom band starts at y 900.
		tooltipUpBackgroundRect = new Rect (0f, 0f, Screen.width, Screen.height / 6);
		tooltipDownBackgroundRect = new Rect (0f, Screen.height - Screen.height /
		                                                     6, Screen.width,
			Screen.height / 6);

		// The close button is a square half a band tall, placed a quarter band down and one band
		// height in from the right edge: at 1920x1080 it is 90x90 at (1740, 45).
		closeWindowButtonRect = new Rect (Screen.width - tooltipUpBackgroundRect.height,
			tooltipUpBackgroundRect.height / 4f, tooltipUpBackgroundRect.height / 2f,
			tooltipUpBackgroundRect.height / 2f);


		titleRect = new Rect (Screen.width / 3, tooltipUpBackgroundRect.height / 4f,
			Screen.width / 4, tooltipUpBackgroundRect.height / 2f);
		// The coin and diamond counts sit in the bottom band, starting a quarter band below its
		// top and half a band tall; coins are at 0.6 of the width, diamonds at 0.2.
		coinsDisplayRect = new Rect (Screen.width * 0.6f, Screen.height -
		                             tooltipDownBackgroundRect.height * 0.75f, Screen.width / 4,
		                             tooltipDownBackgroundRect.height * 0.5f);
		diamondsDisplayRect = new Rect (Screen.width * 0.2f, Screen.height -
		                                tooltipDownBackgroundRect.height * 0.75f, Screen.width / 4,
		                                tooltipDownBackgroundRect.height * 0.5f);


		// The currency icons are squares as tall as the bottom band and share the x of their count
		// labels.
		coinsImageRect = new Rect (Screen.width * 0.6f, Screen.height -
		                           tooltipDownBackgroundRect.height,
			tooltipDownBackgroundRect.height, tooltipDownBackgroundRect.height);
		diamondsImageRect = new Rect (Screen.width * 0.2f, Screen.height -
		                              tooltipDownBackgroundRect.height,
			coinsImageRect.width, coinsImageRect.height);

		cardsGUIGroup = new Rect (Screen.width * -0.05f, 0f, Screen.width * 2, Screen.height);

		// Cards are 0.233 of the width wide and spaced 0.283 apart from 0.1 in group coordinates,
		// so cards four to six begin past the right screen edge until the group slides left. Each
		// card spans 0.1818 to 0.8182 of the height; at 1080 high that is y 196 to 884, between
		// the band edges at 180 and 900.
		cardOneRect = new Rect (Screen.width * 0.1f, Screen.height * 0.1818f, Screen.width * 0.233f, Screen.height - Screen.height * 0.3636f);
		cardTwoRect = new Rect (Screen.width * 0.383f, Screen.height * 0.1818f, Screen.width * 0.233f, Screen.height - Screen.height * 0.3636f);
		cardThreeRect = new Rect (Screen.width * 0.666f, Screen.height * 0.1818f, Screen.width * 0.233f, Screen.height - Screen.height * 0.3636f);
		cardFourRect = new Rect (Screen.width * 0.949f, Screen.height * 0.1818f, Screen.width * 0.233f, Screen.height - Screen.height * 0.3636f);
		cardFiveRect = new Rect (Screen.width * 1.232f, Screen.height * 0.1818f, Screen.width * 0.233f, Screen.height - Screen.height * 0.3636f);
		cardSixRect = new Rect (Screen.width * 1.515f, Screen.height * 0.1818f, Screen.width * 0.233f, Screen.height - Screen.height * 0.3636f);




		// Card parts use the same group coordinates, with each x offset following its own card's
		// x; sizes come from cardOneRect because all six cards share its size. The icon takes both
		// sides from Screen.width, so it stays square whatever the aspect ratio.
		cardOneDiamondIconRect = new Rect (Screen.width * 0.1233f, Screen.height * 0.2f, Screen.width * 0.065f, Screen.width *  0.065f);
		cardOneNumberOfDiamondsRect = new Rect (Screen.width * 0.19f, Screen.height * 0.225f, Screen.width * 0.058f, Screen.width * 0.058f);
		cardOneDiamondStackRect = new Rect (Screen.width * 0.08f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.25f, cardOneRect.width * 1.1f, cardOneRect.height * 0.5f);
		cardOneButtonBackgroundRect = new Rect (Screen.width * 0.11165f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.7f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);
		// Matches the button background but starts 0.03 of a card height lower, which moves the
		// price text down inside its button.
		cardOneButtonTextRect = new Rect (Screen.width * 0.11165f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.73f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);



		cardTwoDiamondIconRect = new Rect (Screen.width * 0.41030002f, Screen.height * 0.2f, Screen.width * 0.065f, Screen.width *  0.065f);
		cardTwoNumberOfDiamondsRect = new Rect (Screen.width * 0.477f, Screen.height * 0.225f, Screen.width * 0.068f, Screen.width * 0.058f);
		// Cards two, three, five and six draw a taller stack, 0.6 of the card height, while cards
		// one and four use 0.5.
		cardTwoDiamondStackRect = new Rect (Screen.width * 0.366999984f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.18f, cardOneRect.width * 1.1f, cardOneRect.height * 0.6f);
		cardTwoButtonBackgroundRect = new Rect (Screen.width * 0.398650022f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.7f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);
		cardTwoButtonTextRect = new Rect (Screen.width * 0.398650022f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.73f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);




		cardThreeDiamondIconRect = new Rect (Screen.width * 0.6893f, Screen.height * 0.2f, Screen.width * 0.065f, Screen.width *  0.065f);
		cardThreeNumberOfDiamondsRect = new Rect (Screen.width * 0.756f, Screen.height * 0.225f, Screen.width * 0.088f, Screen.width * 0.058f);
		cardThreeDiamondStackRect = new Rect (Screen.width * 0.646f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.22f, cardOneRect.width * 1.1f, cardOneRect.height * 0.6f);
		cardThreeButtonBackgroundRect = new Rect (Screen.width * 0.677650034f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.7f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);
		cardThreeButtonTextRect = new Rect (Screen.width * 0.677650034f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.73f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);




		cardFourDiamondIconRect = new Rect (Screen.width * 0.9723f, Screen.height * 0.2f, Screen.width * 0.065f, Screen.width *  0.065f);
		cardFourNumberOfDiamondsRect = new Rect (Screen.width * 1.039f, Screen.height * 0.225f, Screen.width * 0.058f, Screen.width * 0.058f);
		cardFourDiamondStackRect = new Rect (Screen.width * 0.928999960f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.25f, cardOneRect.width * 1.1f, cardOneRect.height * 0.5f);
		cardFourButtonBackgroundRect = new Rect (Screen.width * 0.9606500f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.7f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);
		cardFourButtonTextRect = new Rect (Screen.width * 0.9606500f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.73f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);



		cardFiveDiamondIconRect = new Rect (Screen.width * 1.2552999f, Screen.height * 0.2f, Screen.width * 0.065f, Screen.width *  0.065f);
		cardFiveNumberOfDiamondsRect = new Rect (Screen.width * 1.322f, Screen.height * 0.225f, Screen.width * 0.068f, Screen.width * 0.058f);
		cardFiveDiamondStackRect = new Rect (Screen.width * 1.212f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.18f, cardOneRect.width * 1.1f, cardOneRect.height * 0.6f);
		cardFiveButtonBackgroundRect = new Rect (Screen.width * 1.2436500f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.7f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);
		cardFiveButtonTextRect = new Rect (Screen.width * 1.2436500f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.73f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);




		cardSixDiamondIconRect = new Rect (Screen.width * 1.5382999f, Screen.height * 0.2f, Screen.width * 0.065f, Screen.width *  0.065f);
		cardSixNumberOfDiamondsRect = new Rect (Screen.width * 1.605f, Screen.height * 0.225f, Screen.width * 0.088f, Screen.width * 0.058f);
		cardSixDiamondStackRect = new Rect (Screen.width * 1.495f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.22f, cardOneRect.width * 1.1f, cardOneRect.height * 0.6f);
		cardSixButtonBackgroundRect = new Rect (Screen.width * 1.52665f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.7f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);
		cardSixButtonTextRect = new Rect (Screen.width * 1.52665f, tooltipUpBackgroundRect.height + cardOneRect.height * 0.73f, cardOneRect.width * 0.9f, cardOneRect.height * 0.25f);


		// Font sizes scale with the screen height: at 1080 they are 72 for the title, 43 for the
		// currency counts, 54 for the diamond counts and 63 for the prices. These sizes and the
		// rects above are fixed in Start, so a later resolution change doesn't update them.
		getMoreDiamondsSkin.customStyles [1].fontSize = Screen.height / 15;


		getMoreDiamondsSkin.customStyles [2].fontSize = Screen.height / 25;

		getMoreDiamondsSkin.customStyles [4].fontSize = Screen.height / 20;

		getMoreDiamondsSkin.customStyles [5].fontSize = Screen.height / 17;
	}


	void OnEnable ()
	{
		// Looked up by name each time the object is enabled, before OnGUI reads the user
		// information from it.
		userInformationComponent = GameObject.Find( "User Information" ).GetComponent<UserInformationManager> ();
	}


	void OnGUI ()
	{
		// A negative depth draws this GUI above GUI scripts left at the default depth of 0.
		GUI.depth = -1;
		if (showMeSomeDiamonds)
		{
			// The shop camera is tied to the flag: it is switched on here and off in the else
			// branch below.
			if (!getMoreDiamondsCamera.enabled)
			{
				getMoreDiamondsCamera.enabled = true;
			}


			// Draw the background Texture.
			backgroundTexture.wrapMode = TextureWrapMode.Repeat;
			// Stretches the texture coordinates computed in Start across the whole screen.
			GUI.DrawTextureWithTexCoords(backgroundRect, backgroundTexture, 
				backgroundTextureCoords);


			// Draw the tooltips' background.
			GUI.DrawTexture(tooltipUpBackgroundRect, tooltipUpBackgroundTexture);			

			// Closing plays the click sound and clears the flag, so from the next frame nothing is
			// drawn and touches are ignored.
			if (GUI.Button (closeWindowButtonRect, closeWindowButtonTexture, getMoreDiamondsSkin.customStyles[0]))
			{
				clickingSound.Play ();
				if( SceneManager.GetActiveScene().buildIndex == 2 )
				{
					// In build index 2 the car mod root that FixedUpdate found is turned back on
					// before the shop hides.
					carMod_ROOT.SetActive(true);
				}
				showMeSomeDiamonds = false;
			}
				
			// Draw the title of the window.
			GUI.Label (titleRect, hagwallah_strings.getMoreCoinsSceneTitleString, getMoreDiamondsSkin.customStyles[1]);
				
			// Draw the tooltips' background.
			GUI.DrawTexture (tooltipDownBackgroundRect, tooltipDownBackgroundTexture);	







			// Everything up to EndGroup is drawn in cardsGUIGroup coordinates and clipped to it,
			// so the animated group x moves all the cards and their parts.
			GUI.BeginGroup (cardsGUIGroup);


			// Card one.
			if (GUI.Button (cardOneRect, string.Empty, getMoreDiamondsSkin.customStyles[6]))
			{
				// Pressing a card only records its package id; the purchase happens when the touch
				// ends, in sortOutButtonClicked.
				ChosenPackage =  "15diamonds";
			}
			// Card two.
			if (GUI.Button (cardTwoRect, string.Empty, getMoreDiamondsSkin.customStyles[6]))
			{
				ChosenPackage = "50diamonds";
			}
			// Card three.
			if (GUI.Button (cardThreeRect, string.Empty, getMoreDiamondsSkin.customStyles[6]))
			{
				ChosenPackage = "125diamonds";
			}
			// Card four.
			if (GUI.Button (cardFourRect, string.Empty, getMoreDiamondsSkin.customStyles[6]))
			{
				ChosenPackage = "280diamonds";
			}
			// Card five.
			if (GUI.Button (cardFiveRect, string.Empty, getMoreDiamondsSkin.customStyles[6]))
			{
				ChosenPackage = "610diamonds";
			}
			// Card six.
			if (GUI.Button (cardSixRect, string.Empty, getMoreDiamondsSkin.customStyles[6]))
			{
				ChosenPackage = "1320diamonds";
			}



			// Card one.
			GUI.DrawTexture (cardOneDiamondIconRect, diamondsImage);
			// The count shown is a literal that matches the id recorded for this card above;
			// changing one means changing the other.
			GUI.Label (cardOneNumberOfDiamondsRect, "15", getMoreDiamondsSkin.customStyles[4]);
			GUI.DrawTexture (cardOneDiamondStackRect, cardOneDiamondStack);
			GUI.DrawTexture (cardOneButtonBackgroundRect, cardButtonBackgroundTexture);

			if (GUI.Button (cardOneButtonBackgroundRect, string.Empty, GUIStyle.none))
			{
			}
			// Price text comes from a public string that is empty by default, so the label stays
			// blank until another script assigns it.
			GUI.Label (cardOneButtonTextRect, packageOnePriceString, getMoreDiamondsSkin.customStyles[5]);




			// Card two.
			GUI.DrawTexture (cardTwoDiamondIconRect, diamondsImage);
			GUI.Label (cardTwoNumberOfDiamondsRect, "50", getMoreDiamondsSkin.customStyles[4]);
			GUI.DrawTexture (cardTwoDiamondStackRect, cardTwoDiamondStack);
			GUI.DrawTexture (cardTwoButtonBackgroundRect, cardButtonBackgroundTexture);
			GUI.Label( cardTwoButtonTextRect, packageTwoPriceString, getMoreDiamondsSkin.customStyles[5]);
			if (GUI.Button (cardTwoButtonBackgroundRect, string.Empty, GUIStyle.none))
			{
			}



			// Card three.
			GUI.Label (cardThreeNumberOfDiamondsRect, "125", getMoreDiamondsSkin.customStyles[4]);
			GUI.DrawTexture (cardThreeDiamondIconRect, diamondsImage);
			GUI.DrawTexture (cardThreeDiamondStackRect, cardThreeDiamondStack);
			GUI.DrawTexture (cardThreeButtonBackgroundRect, cardButtonBackgroundTexture);
			GUI.Label (cardThreeButtonTextRect, packageThreePriceString, getMoreDiamondsSkin.customStyles[5]);
			if (GUI.Button (cardThreeButtonBackgroundRect, string.Empty, GUIStyle.none))
			{
			}


			// Card four.
			GUI.DrawTexture (cardFourDiamondIconRect, diamondsImage);
			GUI.Label (cardFourNumberOfDiamondsRect, "280", getMoreDiamondsSkin.customStyles[4]);
			GUI.DrawTexture (cardFourDiamondStackRect, cardFourDiamondStack);
			GUI.DrawTexture (cardFourButtonBackgroundRect, cardButtonBackgroundTexture);
			if (GUI.Button (cardFourButtonBackgroundRect, string.Empty, GUIStyle.none))
			{
			}
			GUI.Label (cardFourButtonTextRect, packageFourPriceString, getMoreDiamondsSkin.customStyles[5]);



			// Card five.
			GUI.DrawTexture (cardFiveDiamondIconRect, diamondsImage);
			GUI.Label (cardFiveNumberOfDiamondsRect, "610", getMoreDiamondsSkin.customStyles[4]);
			GUI.DrawTexture (cardFiveDiamondStackRect, cardFiveDiamondStack);
			GUI.DrawTexture (cardFiveButtonBackgroundRect, cardButtonBackgroundTexture);
			GUI.Label (cardFiveButtonTextRect, packageFivePriceString, getMoreDiamondsSkin.customStyles[5]);
			if (GUI.Button (cardFiveButtonBackgroundRect, string.Empty, GUIStyle.none))
			{
			}



			// Card six.
			GUI.Label (cardSixNumberOfDiamondsRect, "1320", getMoreDiamondsSkin.customStyles[4]);
			GUI.DrawTexture (cardSixDiamondIconRect, diamondsImage);
			GUI.DrawTexture (cardSixDiamondStackRect, cardSixDiamondStack);
			GUI.DrawTexture (cardSixButtonBackgroundRect, cardButtonBackgroundTexture);
			GUI.Label (cardSixButtonTextRect, packageSixPriceString, getMoreDiamondsSkin.customStyles[5]);
			if (GUI.Button (cardSixButtonBackgroundRect, string.Empty, GUIStyle.none))
			{
			}


			GUI.EndGroup ();









				// The currency counts are drawn after EndGroup, so they stay fixed while the cards
				// slide.
				GUI.Label (coinsDisplayRect, userInformationComponent.userInformation.coin.ToString(), getMoreDiamondsSkin.customStyles[2]);
				GUI.Label (diamondsDisplayRect, userInformationComponent.userInformation.ruby.ToString(), getMoreDiamondsSkin.customStyles[2]);
		





				// Draw the icons for currency.
				GUI.Label (coinsImageRect, coinsImage, getMoreDiamondsSkin.customStyles[3]);
				GUI.Label (diamondsImageRect, diamondsImage, getMoreDiamondsSkin.customStyles[3]);
		}
		else if (getMoreDiamondsCamera.enabled)
		{
			// Switches the camera off when the shop is hidden; the enabled check skips the
			// assignment on frames where it is already off.
			getMoreDiamondsCamera.enabled = false;
		}
	}

	void FixedUpdate ()
	{


		// In build index 2 this finds the scene's network manager and car mod root, then registers
		// this component on the manager and on its pop-up buy component. The null check makes it
		// run once, but if CAR_MOD_ROOT isn't found it runs again on the next fixed step.
		if( SceneManager.GetActiveScene().buildIndex == 2  && carMod_ROOT == null )
		{
			networkManager = GameObject.Find( "CrossRoadsSceneObjects/Main Camera" ).GetComponent<hagwallaNetworkManager>();
			carMod_ROOT = GameObject.Find( "CAR_MOD_ROOT" );
			networkManager.hagwallaGetMoreDiamondsComponent = this;				// Assign THIS to networkManager as a HagwallaGetMoreDiamonds ref.
			networkManager.popUpBuyComponent.getMoreDiamonds_ROOT = this;
		}
	}

	void Update ()
	{
		// Only the first touch is read, and only while the shop is shown.
		if (showMeSomeDiamonds && Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];

			// Prevent unwanted clicking when swipe has been performed.
			switch (touch.phase)
			{
			case TouchPhase.Began:
				// Every new touch starts out as a tap until it travels far enough.
				iAmSwiping = false;
				startPos = touch.position;
				break;
			case TouchPhase.Moved:
				// Only the horizontal offset counts, so vertical drags never swipe. Past the
				// threshold, each later Moved frame calls the swipe again, which restarts the
				// animation rather than stacking it.
				Vector3 touchDist = new Vector3 (touch.position.x, 0, 0) - new
					Vector3 (startPos.x, 0, 0);
				float swipeDist = touchDist.magnitude;

				// Sort out the minimum swipe distance.
				if (swipeDist > minSwipeDistX)
				{
					// The sign of the x offset picks the direction: dragging right slides the
					// strip right, back toward card one.
					float swipeValue = Mathf.Sign (touch.position.x -
						startPos.x);
					if (swipeValue > 0)		// If swiping right.
					{
						iAmSwiping = true;
						swipeRight ();
					}
					else if (swipeValue < 0)		// If swiping left.
					{
						iAmSwiping = true;
						swipeLift ();
					}
				}

				break;
			case TouchPhase.Ended:
				// The release buys only if no swipe happened. This is the only caller of
				// sortOutButtonClicked, so a mouse click records a card but buys nothing.
				sortOutButtonClicked ();
				break;
			}
		}

		// Keyboard controls.
		if (Input.GetKey (KeyCode.U))
		{
			// A held key repeats the call every frame and, unlike touches, is read even while the
			// shop is hidden.
			swipeLift ();
		}
		else if (Input.GetKey (KeyCode.I))
		{
			swipeRight ();
		}
	}


	// MOVE PANEL CONTROLS.
	void swipeLift ()
	{
		// Both animations are cancelled first, so the strip never moves in two directions at once;
		// the new one steps at once and then every 0.05 s.
		CancelInvoke ("swipeLiftAnimation");
		CancelInvoke ("swipeRightAnimation");
		InvokeRepeating ("swipeLiftAnimation", 0.0f, 0.05f);
	}

	void swipeRight ()
	{
		CancelInvoke ("swipeLiftAnimation");
		CancelInvoke ("swipeRightAnimation");
		InvokeRepeating ("swipeRightAnimation", 0.0f, 0.05f);
	}







	// Drag animations.
	void swipeLiftAnimation ()
	{
		// Check to see that the animation is within range.
		if (cardsGUIGroup.x > -0.75f * Screen.width)
		{
			// Each step moves the group by a twentieth of the width by integer division. At 1920
			// wide that is 96 px, and 14 steps take x from -96 to -1440 (-0.75 of the width),
			// where the next check stops it. On widths that don't divide evenly by 20, the last
			// step can pass the bound by less than one step.
			cardsGUIGroup.x -= Screen.width / 20;
		}
		else
		{
			CancelInvoke ("swipeLiftAnimation");
		}	
	}

	void swipeRightAnimation ()
	{
		// Check to see that the animation is within range.
		if (cardsGUIGroup.x < -0.05f * Screen.width)
		{
			// Steps back until x reaches -0.05 of the width, the resting position set in Start
			// where card one shows at 0.05 on screen.
			cardsGUIGroup.x += Screen.width / 20;
		}
		else
		{
			CancelInvoke ("swipeRightAnimation");
		}	
	}















	void sortOutButtonClicked ()
	{
		// A swipe blocks the purchase, and an empty choice sends nothing to the purchaser.
		if (!iAmSwiping)
		{
			if (ChosenPackage != string.Empty)
			{
				purchaserComponent.BuyConsumable (ChosenPackage);
			}
		}

		// Cleared after every touch end, swipe or not, so a later tap must press a card again
		// before anything is bought.
		ChosenPackage = string.Empty;
	}
}
