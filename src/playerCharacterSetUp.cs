/*
 * Sets up a networked character's visible equipment, from the local user's data or from a remote
 * player's Photon custom properties. Every equipment object is a child of this object's first
 * child. Each product is matched to one of those objects by the name of its runtime type's base
 * class. OnPhotonInstantiate hides all of them. The local branch then binds products to their
 * objects and equips saved or default products. The remote branch and
 * OnPhotonPlayerPropertiesChanged instead parse a comma-separated id list and recolour the
 * matching objects. assignDefaults shares one StringBuilder with its caller and clears it when
 * done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class playerCharacterSetUp : Photon.MonoBehaviour
{

    public TellenoCharacter characterReference;
    public TextMesh usernameTextmesh;


	// Use this for initialization
	void Awake () {

	}


    void OnPhotonInstantiate ( PhotonMessageInfo info )
    {

        // Every equipment child starts hidden; only products equipped later are switched back on.
        for (int i = 0; i < gameObject.transform.GetChild(0).transform.childCount; i++)
        {
            gameObject.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(false);
        }


        if (photonView.isMine)
        {
            // The local copy reads its name and equipment from the user information held by the
            // network manager, not from Photon properties.
            UserInformationManager.UserInformation userInformation = characterReference.networkManagerComponent.userInformationComponent.userInformation;
            usernameTextmesh.text = userInformation.userName;

            if (gameObject.transform.GetChild(0).gameObject == null)
            {
                return;
            }

            // Maps each child's name to its object. Dictionary.Add throws if two children share a
            // name, so names under the first child must be unique.
            Dictionary<string, GameObject> metionedProducts = new Dictionary<string, GameObject>();

            for (int i = 0; i < gameObject.transform.GetChild(0).transform.childCount; i++)
            {
                metionedProducts.Add(gameObject.transform.GetChild(0).transform.GetChild(i).name, gameObject.transform.GetChild(0).transform.GetChild(i).gameObject);
            }

            StringBuilder sb = new StringBuilder(string.Empty);
            // Binds every known product, equipped or not, to the child named after its base type.
            // A product with no matching child keeps whatever object it already had.
            foreach (TellenoProduct product in characterReference.networkManagerComponent.products.pList.Values)
            {
                // The key is the base class name of the product's runtime type, e.g. a product
                // whose class derives from a class named X looks up a child named X.
                sb.Append(product.GetType().BaseType.Name);

                GameObject target;
                if (metionedProducts.TryGetValue(sb.ToString(), out target))
                {
                    product.productGameobjectStruct.productGameobject = target;
                }
                else
                {
                }

                // Empties the builder so the next product's key is not appended to this one.
                sb.Length = 0;
            }

            //we have to assign defaults on boot of player because photon does not save custom properties in this case when only 1 player inside a room
            if (userInformation.equipedProducts.Count == 0)
            {
                // The builder is empty here because the loop above clears it after each product,
                // and assignDefaults appends its id onto it. The ids are assigned only after every
                // product has been bound to its object above.
                assignDefaults("3-1-2-1",sb);
                assignDefaults("3-6-2-1",sb);

            }else{
                // Otherwise each saved product is re-applied in list order through the product
                // manager.
                for (int i = 0; i < userInformation.equipedProducts.Count; i++)
                {
                    characterReference.networkManagerComponent.productManager.activateAndChangeMaterial(userInformation.equipedProducts[i]);
                }
            }



        }
        else
        {
            // A remote copy takes its label from the sending player's name and its equipment from
            // that player's custom properties.
            usernameTextmesh.text = info.sender.name;

            ExitGames.Client.Photon.Hashtable customProperties = info.sender.customProperties;
            // Without the equipped-products key, the remote character keeps all of its equipment
            // hidden.
            if (customProperties.ContainsKey(Hashtable_strings.hashtableEquipedProductsString))
            {

                string productIdArray = (string)customProperties[Hashtable_strings.hashtableEquipedProductsString];
                // The value is a comma-separated id list, so "a,b" yields "a" and "b". Ids missing
                // from pList are skipped without any effect.
                string[] products = productIdArray.Split(',');


                //0. Get all equipments for InGame NPCs/players
                Dictionary<string, GameObject> metionedProducts = new Dictionary<string, GameObject>();

                for (int i = 0; i < gameObject.transform.GetChild(0).transform.childCount; i++)
                {
                    metionedProducts.Add(gameObject.transform.GetChild(0).transform.GetChild(i).name, gameObject.transform.GetChild(0).transform.GetChild(i).gameObject);
                }

                TellenoProduct product;
                StringBuilder sb = new StringBuilder(string.Empty);
                foreach (string productId in products)
                {
    
                    if (characterReference.networkManagerComponent.products.pList.TryGetValue(productId, out product))
                    {

                        //1. Compare with ingame equipments list with the sent String(using pList).
                        sb.Append(product.GetType().BaseType.Name);

                        //2. Activate matched game objects and change their materials(use SetMaterialManager and pList was already filled beside the materials itself)
                        GameObject target;
                        if (metionedProducts.TryGetValue(sb.ToString(), out target))
                        {

                            target.SetActive(true);
                            // Copies the renderer's shared material, so recolouring this object
                            // leaves every other renderer on the original material unchanged.
                            Material dummyMaterial = new Material(target.GetComponent<Renderer>().sharedMaterial);


                            // A product without a texture clears the copy's texture, so only its
                            // colour shows.
                            if (product.productGameobjectStruct.texture != null)
                            {
                                dummyMaterial.mainTexture = product.productGameobjectStruct.texture;
                            }
                            else
                            {
                                dummyMaterial.mainTexture = null;
                            }

                            

                            dummyMaterial.color = product.productGameobjectStruct.color;

                            target.GetComponent<Renderer>().sharedMaterial = dummyMaterial;
                            
                        }
                        else
                        {
                        }

                        sb.Length = 0;

                    }
                    else
                    {
                        //product not found in pList with the sent value
                    }
                }
            }

        }

    }

    /// <summary>
    /// Looks up productId in pList and, if found, records it as both equipped and bought, then
    /// applies it through the product manager. sbTemp must be empty on entry because the id is
    /// appended to it, and it is cleared on exit for the next call. An unknown id changes nothing.
    /// </summary>
    void assignDefaults(string productId,StringBuilder sbTemp)
    {


        sbTemp.Append(productId);

        TellenoProduct product;
        if (characterReference.networkManagerComponent.products.pList.TryGetValue(sbTemp.ToString(), out product))
        {

            characterReference.networkManagerComponent.userInformationComponent.userInformation.equipedProducts.Add(product);
            characterReference.networkManagerComponent.userInformationComponent.userInformation.boughtProducts.Add(product);
            characterReference.networkManagerComponent.productManager.activateAndChangeMaterial(product);

        }
		else {

		}


        sbTemp.Length = 0;

    }



    /// <summary>
    /// Reapplies equipment on a remote copy when its owner changes the equipped-products property.
    /// Element 0 of the argument is taken as the player and element 1 as the changed properties.
    /// </summary>
    void OnPhotonPlayerPropertiesChanged ( object[] playerAndUpdatedProps )
    {
        if (!photonView.isMine)
        {
            // Property changes are ignored until the network manager reports that the player has
            // spawned.
            if (hagwallaNetworkManager.playerSpwaned == true)
            {

                PhotonPlayer player = playerAndUpdatedProps[0] as PhotonPlayer;
                ExitGames.Client.Photon.Hashtable changedHashtable = playerAndUpdatedProps[1] as ExitGames.Client.Photon.Hashtable;


                // Reacts only to this view's owner, and only when the equipped-products key is
                // among the changed properties.
                if (this.photonView.owner.Equals(player) &&
                    changedHashtable.ContainsKey(Hashtable_strings.hashtableEquipedProductsString)
                   )
                {

                    //0. hide all default equipteens
                    for (int i = 0; i < gameObject.transform.GetChild(0).transform.childCount; i++)
                    {
                        // Hides everything first so that products dropped from the new list
                        // disappear; the loop below turns the listed ones back on.
                        gameObject.transform.GetChild(0).transform.GetChild(i).gameObject.SetActive(false);
                    }


                    //1. Get all equipments for InGame NPCs/players
                    Dictionary<string, GameObject> metionedProducts = new Dictionary<string, GameObject>();

                    for (int i = 0; i < gameObject.transform.GetChild(0).transform.childCount; i++)
                    {
                        metionedProducts.Add(gameObject.transform.GetChild(0).transform.GetChild(i).name, gameObject.transform.GetChild(0).transform.GetChild(i).gameObject);

                    }


                    // Uses the same comma-separated format and per-product material copy as the
                    // remote branch of OnPhotonInstantiate.
                    string productIdArray = (string)changedHashtable[Hashtable_strings.hashtableEquipedProductsString];
                    string[] products = productIdArray.Split(',');


                    TellenoProduct product;
                    StringBuilder sb = new StringBuilder(string.Empty);
                    foreach (string productId in products)
                    {

                        if (characterReference.networkManagerComponent.products.pList.TryGetValue(productId, out product))
                        {

                            //2. Activate matched game objects and change their materials (use SetMaterialManager and pList was already filled beside the materials itself)
                            sb.Append(product.GetType().BaseType.Name);
                            GameObject target;
                            if (metionedProducts.TryGetValue(sb.ToString(), out target))
                            {
                                target.SetActive(true);
                                Material dummyMaterial = new Material(target.GetComponent<Renderer>().sharedMaterial);

                                if (product.productGameobjectStruct.texture != null)
                                {
                                    dummyMaterial.mainTexture = product.productGameobjectStruct.texture;
                                }
                                else
                                {
                                    dummyMaterial.mainTexture = null;
                                }

                                dummyMaterial.color = product.productGameobjectStruct.color;
                                target.GetComponent<Renderer>().sharedMaterial = dummyMaterial;
                            }
                            else
                            {
                            }

                            sb.Length = 0;

                        }
                        else
                        {
                            //product not found in pList with the sent value
                        }
                    }

                }
            }
        }
    }






}
