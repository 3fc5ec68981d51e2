/*
 * Describes a store item as a ScriptableObject with an id, name, description, protected price,
 * lock flag, and a struct holding its model, texture, color and flags. constructMyId builds a
 * hierarchical id from the class chain.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class TellenoProduct : ScriptableObject {
	public string productID;//Make this id any branch id (i.e. products, cars, clothing, etc.) + relevant Telleno Store ListID
	public string productName;
	public string productDescription;
	public ObscuredInt productPrice;
	public bool locked;
	
	[System.Serializable]
	public struct ProductGameobjectStruct {
		public GameObject productGameobject;
		public Texture texture;
		public Color color;
		public bool isDefualt;
		public bool removable;

		public ProductGameobjectStruct(GameObject _productGameobject, Texture _texture, Color _color, bool _isDefualt, bool _removable) {
			productGameobject = _productGameobject;
			texture = _texture;
			color = _color;
			isDefualt = _isDefualt;
			removable = _removable;
		}
	}

	public ProductGameobjectStruct productGameobjectStruct;

	public TellenoProduct(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject){
		this.productID = _productID;
		this.productName = _productName;
		this.productDescription = _productDescribtion;
		this.productPrice = _productPrice;
		this.locked = _locked;
		this.productGameobjectStruct = _productGameobject;

	}

	public TellenoProduct() {
		// The default look is untinted white, not the default item, and removable.
		this.productGameobjectStruct = new ProductGameobjectStruct (null, null, new Color(1, 1, 1), false, true); 
	}

	public void constructMyId() {
		// the IDs of the category classes from the top down, then the item's own, joined by "-"
		for (System.Type category = GetType().BaseType; category != typeof(TellenoProduct); category = category.BaseType) {
			// Call once and only on a subclass: each call adds the prefixes again, and on a plain
			// TellenoProduct the walk never reaches the stop type. Example: for C : B :
			// TellenoProduct, with B's id "b" and C's id "7", the result is "b-7".
			productID = ((TellenoProduct)CreateInstance(category)).productID + "-" + productID;
		}
	}
}
