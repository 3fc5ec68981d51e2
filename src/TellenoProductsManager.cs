using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Audio;
using UnityEngine.UI;
using ArabicSupport;
/// <summary>
/// Routes shop clicks. The category tree is the C# class hierarchy of the products: a product's
/// category is its base type. Types are walked upward by name with ScriptableObject.CreateInstance,
/// so class names and inheritance decide what each list shows.
/// </summary>
public class TellenoProductsManager : MonoBehaviour
{
    //this class is used to detect the product clicked and send it to it's own mother class (a specific mother if it's a car or an abstract mother if its an item)
	private static TellenoProductsManager instance = null;
	public static TellenoProductsManager Instance { get { return instance; } }
	
	/// <summary>
	/// Keeps one instance across scene loads. A later copy destroys its whole GameObject and
	/// returns before DontDestroyOnLoad, so only the first one survives.
	/// </summary>
	void Awake()
    {//detect that an instance is already here, if so, destroy this script
			
			if(instance != null && instance != this) {
				
				Destroy(this.gameObject);
				return;
			} else {
				instance = this;
			}
			DontDestroyOnLoad(this.gameObject);
			
		}

    /// <summary>
    /// pList is keyed by productID, and openShop looks bought products up by that key.
    /// </summary>
    public TellenoProducts products;
    public GameObject shopRootPanel;
    public Text categoryTitle;
    public Button backButton;
    public GameObject categoryButtonPrefab;
    public GameObject categoryListContentView;

    private bool isCharacterShop = false;


    //all possible touches in list
    private Button[] categoryButtonList;

    //buy/equiped button
    public GameObject buyButton;
    public Text buyButtonText;
    public UserInformationManager userInformationComponent;
    public PopUpBuy popUpBuyComponent;

    //all touched items (used when just showing item and not buying)
    public List<TellenoProduct> tryOnList = new List<TellenoProduct>();
    //all item in a specific category
    private List<TellenoProduct> categoryProductsList = new List<TellenoProduct>();

    // Use this for initialization
    void Start()
    {
        buyButtonText.text = hagwallah_strings.buyNoQuestionMarkString;

        // Buttons are collected once, from the children present at start. Entries are written into
        // this array by index, so a category must never have more direct children than there are
        // buttons.
        categoryButtonList = new Button[categoryListContentView.transform.childCount];

        for (int i = 0; i < categoryListContentView.transform.childCount; i++)
        {
            categoryButtonList[i] = categoryListContentView.transform.GetChild(i).GetComponent<Button>();
        }

    }
    /// <summary>
    /// Update reads this every frame to decide whether the shop GUI is shown.
    /// </summary>
    public static bool isShopOpen = false;

    public GameObject shopGui;
    public GameObject carShopExitButton;

    //open the shop GUI, and put it into the requested menu
    public void openShop(TellenoProduct category, TellenoProduct root)
    {

        //set all products to be locked
        foreach (TellenoProduct eachProduct in products.pList.Values)
        {
            // Lock state is rebuilt from boughtProducts on every open, so it always follows that
            // list. Bought IDs that are not in pList are skipped by TryGetValue.
            eachProduct.locked = true;
        }


        //check if this player bought this product then unlock it
        TellenoProduct productElement;

        for (int i = 0; i < userInformationComponent.userInformation.boughtProducts.Count; i++)
        {
			
            if (products.pList.TryGetValue(userInformationComponent.userInformation.boughtProducts[i].productID, out productElement))
            {
                productElement.locked = false;
			}
        }


		// The panel only fades in when it was hidden, so moving between categories inside an open
		// shop does not restart the fade.
		if (!shopRootPanel.activeInHierarchy) {
			shopRootPanel.SetActive (true);
			shopRootPanel.GetComponent<Image>().canvasRenderer.SetAlpha(0.0f);
			shopRootPanel.GetComponent<Image>().CrossFadeAlpha(1.0f ,0.5f, false);
		}




        //prepare header section (name and back button)
        prepareHeader(category, root);

        //put categories on screen Image categoryListContentView
        categoryListContentView.GetComponent<Image>().canvasRenderer.SetAlpha(0.0f);
        categoryListContentView.GetComponent<Image>().CrossFadeAlpha(1.0f, 0.35f, false);


        UpdateCurrentListOnScreen(category, root);

    isShopOpen = true;

        // Update shows the car-shop exit button only while this is false.
        if (isCharacterProduct(category) || category.GetType().Name.Equals("character_3"))
        {
            isCharacterShop = true;
        }else
        {
            isCharacterShop = false;
        }

    }

    //close the shop GUI and remove the unused gameObjects
    public void closeShop()
    {

        //remove tried on products
        tryOnList.Clear();

        //clear any product gameObject
        foreach (TellenoProduct eachProduct in products.pList.Values)
        {
            if (eachProduct.productGameobjectStruct.productGameobject != null)
            {
                eachProduct.productGameobjectStruct.productGameobject.SetActive(false);
            }
        }

        // Every product object is hidden first and then the equipped ones are shown again. Items
        // that were only tried on therefore disappear and equipped ones stay. Swapping the two
        // loops would hide the equipped items as well.
        for (int i = 0; i < userInformationComponent.userInformation.equipedProducts.Count; i++)
        {
            activateAndChangeMaterial(userInformationComponent.userInformation.equipedProducts[i]);
        }

        //remove buyButtonListener
        buyButton.GetComponent<Button>().onClick.RemoveAllListeners();

        //hide buyButton
        buyButton.SetActive(false);

        //remove categoryButtonListener and hide categories
        for (int i = 0; i < categoryButtonList.Length; i++)
        {
            if (categoryButtonList[i].gameObject.activeSelf)
            {
                categoryButtonList[i].onClick.RemoveAllListeners();
                categoryButtonList[i].gameObject.SetActive(false);
                categoryButtonList[i].transform.GetChild(1).GetComponent<Text>().text = string.Empty;
                categoryButtonList[i].transform.GetChild(2).gameObject.SetActive(false);
                categoryButtonList[i].transform.GetChild(3).gameObject.SetActive(false);
            }
        }

        //deactivate gameObject
        shopRootPanel.SetActive(false);

        carShopExitButton.SetActive(false);

        popUpBuyComponent.hideBuyPopUp();

        isShopOpen = false;
        isCharacterShop = false;
    }



    /// <summary>
    /// Fills categoryProductsList with the direct children of wanted, with each type listed once.
    /// </summary>
    private void getCategoryElements(TellenoProduct wanted)
    {
        //empty the array
        categoryProductsList.Clear();

        foreach (TellenoProduct eachProduct in products.pList.Values)
        {
            findCategoryChild(eachProduct, wanted);
        }
    }


    //finds a childs of a spacific category
    private void findCategoryChild(TellenoProduct subCategory, TellenoProduct wantedCategory)
    {
        // A type whose base is TellenoProduct is a top-level category and is no one's child.
        // Stopping here also means an instance of TellenoProduct itself is never created.
        if (subCategory.GetType().BaseType.Name.Equals(typeof(TellenoProduct).Name))
        {
            return;
        }

        // Dedupes by type, because many items under one subcategory all resolve to the same child.
        // For example, every car class climbs to carList_1, which is listed once when cars_2 is
        // opened.
        if (categoryProductsList.Exists(element => element.GetType().Equals(subCategory.GetType())))
        {
            return;
        }

        // A direct child is added as it is. Otherwise the walk retries with a fresh instance of
        // the base type, so deep items surface as their ancestor one level below wanted. For
        // wanted cars_2, bmwM42014_10 climbs to allCars_1 and then to carList_1, whose base is
        // cars_2, so carList_1 is added. Products outside wanted's branch climb to the top and are
        // dropped by the first check.
        if (subCategory.GetType().BaseType.Equals(wantedCategory.GetType()))
        {
            categoryProductsList.Add(subCategory);
        }
        else
        {
            findCategoryChild((TellenoProduct)ScriptableObject.CreateInstance(subCategory.GetType().BaseType.Name), wantedCategory);
        }
    }


    //updates current list on shop menu
    private void UpdateCurrentListOnScreen(TellenoProduct category, TellenoProduct root)
    {
        //remove buyButtonListener
        buyButton.GetComponent<Button>().onClick.RemoveAllListeners();

        //hide buyButton
        buyButton.SetActive(false);

        //remove categoryButtonListener and hide categories
        for (int i = 0; i < categoryButtonList.Length; i++)
        {
            // Child 1 holds the price text, child 2 is shown for locked items and child 3 for
            // equipped ones. All three are reset so a reused button carries nothing over from the
            // previous list.
            if (categoryButtonList[i].gameObject.activeSelf)
            {
                categoryButtonList[i].onClick.RemoveAllListeners();
                categoryButtonList[i].gameObject.SetActive(false);
                categoryButtonList[i].transform.GetChild(1).GetComponent<Text>().text = string.Empty;
                categoryButtonList[i].transform.GetChild(2).gameObject.SetActive(false);
                categoryButtonList[i].transform.GetChild(3).gameObject.SetActive(false);
            }
        }

        getCategoryElements(category);

        //order new elements by price
        categoryProductsList = categoryProductsList.OrderBy(o => o.productPrice).ToList();

        //display new elements
        for (int i = 0; i < categoryProductsList.Count; i++)
        {
            // The label comes from a fresh instance of the type, so it is the name set by the
            // parameterless constructor.
            TellenoProduct instance = (TellenoProduct)ScriptableObject.CreateInstance((categoryProductsList[i]).GetType());

            categoryButtonList[i].gameObject.SetActive(true);
            categoryButtonList[i].transform.GetChild(0).GetComponent<Text>().text = instance.productName;
            // An ID longer than four characters marks a wearable or usable item, and only these
            // get the price or equipped marker. The category classes use one-character IDs.
            if (categoryProductsList[i].productID.Length > 4)
            {
                if (categoryProductsList[i].locked == true)
                {
                    categoryButtonList[i].transform.GetChild(1).GetComponent<Text>().text = categoryProductsList[i].productPrice.ToString();
                    categoryButtonList[i].transform.GetChild(2).gameObject.SetActive(true);
                }
                else if (userInformationComponent.userInformation.equipedProducts.Exists(element => element.GetType().Equals(categoryProductsList[i].GetType())))
                {
                    categoryButtonList[i].transform.GetChild(3).gameObject.SetActive(true);
                }
            }

            // Copied into a local so each listener keeps its own product. A lambda capturing i
            // would share the loop variable and see its final value.
            TellenoProduct captured = categoryProductsList[i];
            categoryButtonList[i].onClick.AddListener(() => {
                categoryButtonClick(captured, root);
            });
        }

    }


    //prepare header section (name and back button)
    private void prepareHeader(TellenoProduct category, TellenoProduct root)
    {
        //name
        categoryTitle.text = category.productName;

        //back button
        backButton.onClick.RemoveAllListeners();

        // Types are compared rather than references, because categories arrive as fresh instances.
        // At the root the back button is disabled. Anywhere else it reopens the shop on the base
        // type, which is the parent category.
        if (!category.GetType().Equals(root.GetType()))
        {
            //if the user is in the main shop hide back button, else show it
            backButton.interactable = true;

            backButton.onClick.AddListener(() =>
            {
                openShop((TellenoProduct)ScriptableObject.CreateInstance((category.GetType().BaseType).Name), root);
            });
        } else {
            backButton.interactable = false;
        }
    }


    //user clicked on a specific category
    private void categoryButtonClick(TellenoProduct category, TellenoProduct root)
    {
        //check if input is actually a item witch can be worn or used
        if (category.productID.Length > 4)
        {
            //his item can be worn or used

            //check if user have this item unlocked, if not give him the option to buy it, if so then he can equip it

            if (category.locked == true)
            {
                //item is locked

                //remove used element from tryOnList
                if (tryOnList.Exists(element => element.GetType().Name.Equals(category.GetType().Name)))
                {

                    //check if its a removable element
                    if (category.productGameobjectStruct.removable == true)
                    {
                        // A second click on a tried-on removable item takes it off and drops the
                        // buy offer. A non-removable item stays on, and the click only offers the
                        // purchase.
                        category.productGameobjectStruct.productGameobject.SetActive(false);

                        //remove element from tried on list
                        tryOnList.Remove(category);

                        //remove buyButtonListener
                        buyButton.GetComponent<Button>().onClick.RemoveAllListeners();

                        //hide buyButton
                        buyButton.SetActive(false);
                    }
                    else
                    {
                        buyButton.SetActive(true);
                        //remove buyButtonListener
                        buyButton.GetComponent<Button>().onClick.RemoveAllListeners();

                        buyButton.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            popUpBuyComponent.showBuyPopUp(PopUpBuy.requstedAction.BuyCharClothes, null, category, root, (int)category.productPrice);
                        });
                    }
                }
                else
                {
                    // One item per slot, where the slot is the type two levels up, compared by
                    // name. Trying a new car replaces the car already tried, since every car
                    // class's grandparent is carList_1.
                    if (tryOnList.Exists(element => element.GetType().BaseType.BaseType.Name.Equals(category.GetType().BaseType.BaseType.Name)))
                    {
                        TellenoProduct currentlyTriedProduct = tryOnList.Find(element => element.GetType().BaseType.BaseType.Name.Equals(category.GetType().BaseType.BaseType.Name));

                        currentlyTriedProduct.productGameobjectStruct.productGameobject.SetActive(false);

                        //remove element from tried on list
                        tryOnList.Remove(currentlyTriedProduct);
                    }

                    //instanciate new element on screen
                    activateAndChangeMaterial(category);

                    //add it item to tried on tryOnList
                    tryOnList.Add(category);

                    buyButton.SetActive(true);
                    //remove buyButtonListener
                    buyButton.GetComponent<Button>().onClick.RemoveAllListeners();

                    buyButton.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (isCharacterProduct(category))
                        {
                            popUpBuyComponent.showBuyPopUp(PopUpBuy.requstedAction.BuyCharClothes, null, category, root, 0);
                        }else
                        {
                            popUpBuyComponent.showBuyPopUp(PopUpBuy.requstedAction.BuyCarProducts, null, category, root, 0);
                        }
                    });
                }

            }
            else
            {
                //item is unlocked

                //remove used element from tryOnList
                if (tryOnList.Exists(element => element.GetType().Name.Equals(category.GetType().Name)))
                {

                    //check if its a removable element
                    if (category.productGameobjectStruct.removable == true)
                    {
                        category.productGameobjectStruct.productGameobject.SetActive(false);

                        //remove element from tried on list
                        tryOnList.Remove(category);
                    }
                }
                else
                {
                    if (tryOnList.Exists(element => element.GetType().BaseType.BaseType.Name.Equals(category.GetType().BaseType.BaseType.Name)))
                    {
                        TellenoProduct currentlyTriedProduct = tryOnList.Find(element => element.GetType().BaseType.BaseType.Name.Equals(category.GetType().BaseType.BaseType.Name));

                        currentlyTriedProduct.productGameobjectStruct.productGameobject.SetActive(false);

                        //remove element from tried on list
                        tryOnList.Remove(currentlyTriedProduct);
                    }

                    activateAndChangeMaterial(category);

                    //add it item to tried on tryOnList
                    tryOnList.Add(category);
                }




                //remove element from equiped product list

                if (userInformationComponent.userInformation.equipedProducts.Exists(element => element.GetType().Name.Equals(category.GetType().Name)))
                {

                    //check if its a removable element
                    if (category.productGameobjectStruct.removable == true)
                    {
                        //remove element from equiped list if it is no longer tried on
                        if (!tryOnList.Exists(element => element.GetType().Name.Equals(category.GetType().Name)))
                        {
                            // An equipped removable item is unequipped only once the click above
                            // has taken it off. A non-removable item stays equipped.
                            userInformationComponent.userInformation.equipedProducts.Remove(category);
                            }
                    }
                }
                else
                {
                    // Equipping replaces whatever is equipped in the same two-levels-up slot. This
                    // keeps at most one equipped item per slot as long as every add goes through
                    // here or through buy.
                    if (userInformationComponent.userInformation.equipedProducts.Exists(element => element.GetType().BaseType.BaseType.Name.Equals(category.GetType().BaseType.BaseType.Name)))
                    {
                        TellenoProduct currentlyEquipedProduct = userInformationComponent.userInformation.equipedProducts.Find(element => element.GetType().BaseType.BaseType.Name.Equals(category.GetType().BaseType.BaseType.Name));

                        userInformationComponent.userInformation.equipedProducts.Remove(currentlyEquipedProduct);
                    }

                    //add item to equiped list
                    userInformationComponent.userInformation.equipedProducts.Add(category);
                }




                //refresh current list on screen
                openShop((TellenoProduct)ScriptableObject.CreateInstance(category.GetType().BaseType.Name), root);

                // Other players only see the change through this call.
                updatePhotonPlayerCustomProp();
            }

        }
        else
        {
            //user can't use or wear this input
            openShop(category, root);
        }
    }


	//user clicked buy button
	public void buy(TellenoProduct product, TellenoProduct root)
	{

        // A bought item is equipped at once, replacing the item in its slot. The reopen below
        // unlocks it, because lock state is rebuilt from boughtProducts.
        if (userInformationComponent.userInformation.equipedProducts.Exists(element => element.GetType().BaseType.BaseType.Name.Equals(product.GetType().BaseType.BaseType.Name)))
        {
            TellenoProduct currentlyEquipedProduct = userInformationComponent.userInformation.equipedProducts.Find(element => element.GetType().BaseType.BaseType.Name.Equals(product.GetType().BaseType.BaseType.Name));

            userInformationComponent.userInformation.equipedProducts.Remove(currentlyEquipedProduct);
        }

        userInformationComponent.userInformation.equipedProducts.Add(product);
        userInformationComponent.userInformation.boughtProducts.Add(product);


        //refresh current list on screen
        openShop((TellenoProduct)ScriptableObject.CreateInstance(product.GetType().BaseType.Name), root);

        updatePhotonPlayerCustomProp();


    }

    public void updatePhotonPlayerCustomProp()
    {
        // With nothing equipped no property is sent, so the last published list stays on the
        // player. The IDs are joined in equipedProducts order: items with IDs P and Q give "P,Q".
        if (userInformationComponent.userInformation.equipedProducts.Count > 0)
        {
            string equipedProductsString = string.Empty;

            for (int i = 0; i < userInformationComponent.userInformation.equipedProducts.Count; i++)
            {
                if (i == 0)
                {
                    equipedProductsString = string.Empty + userInformationComponent.userInformation.equipedProducts[i].productID;
                }
                else
                {
                    equipedProductsString = equipedProductsString + "," + userInformationComponent.userInformation.equipedProducts[i].productID;
                }
            }
            // Other clients receive the list under this exact key.
            ExitGames.Client.Photon.Hashtable playerCustomProps = new ExitGames.Client.Photon.Hashtable() { { Hashtable_strings.hashtableEquipedProductsString, equipedProductsString } };

            PhotonNetwork.player.SetCustomProperties(playerCustomProps);
        }
    }



    /// <summary>
    /// closeShop also calls this to show the equipped items again.
    /// </summary>
    public void activateAndChangeMaterial(TellenoProduct product)
    {

        if (product.productGameobjectStruct.productGameobject != null)
        {
            //set object active
            product.productGameobjectStruct.productGameobject.SetActive(true);


            //change texture and color
            Renderer renderer = product.productGameobjectStruct.productGameobject.GetComponent<Renderer>();

            if (renderer != null)
            {
                // The material is copied so other renderers sharing the original are not
                // recoloured. Assigning sharedMaterial then puts the copy on this renderer only.
                Material material = new Material(renderer.sharedMaterial);
                if (product.productGameobjectStruct.texture != null)
                {
                    //set texture
                    material.mainTexture = product.productGameobjectStruct.texture;
                }
                else
                {
                    // Cleared explicitly so the copy does not keep the texture of the material it
                    // was copied from.
                    material.mainTexture = null;
                }

                //set color
                material.color = product.productGameobjectStruct.color;


                
                renderer.sharedMaterial = material;
            }

        }
    }



    /// <summary>
    /// Walks up the base types by name until it reaches TellenoProduct and returns true if
    /// character_3 is met on the way. Each step creates a throwaway instance. A plain
    /// TellenoProduct returns false without looping.
    /// </summary>
    public bool isCharacterProduct(TellenoProduct product)
    {
        if (product.GetType().Name.Equals(typeof(character_3).Name))
        {
            return true;
        }

        while (!product.GetType().Name.Equals(typeof(TellenoProduct).Name))
        {
            product = (TellenoProduct)ScriptableObject.CreateInstance((product.GetType().BaseType).Name);

            if (product.GetType().Name.Equals(typeof(character_3).Name))
            {
                return true;
            }
        }
        return false;
    }


    void Update()
    {

        // Runs every frame while the shop is open, so the shop hides whenever the map, a
        // full-screen window, the settings or the player list is up, and it comes back when they
        // close. The exit button is only for the car shop.
        if (isShopOpen == true)
        {
            if (PlayerMapManager.isMapOn == true || hagwallaNetworkManager.iSThereAWindowOnAfullScreenMode == true || PlayerSettingsManager.isSettingOn == true || HagwallahPlayerList.isWindowVisible == true)
            {
                shopGui.SetActive(false);
                carShopExitButton.SetActive(false);
            }
            else
            {
                shopGui.SetActive(true);

                if (isCharacterShop == false)
                {
                    carShopExitButton.SetActive(true);
                }else
                {
                    carShopExitButton.SetActive(false);
                }
            }
        }
        else
        {
            shopGui.SetActive(false);
            carShopExitButton.SetActive(false);
        }

    }
}
