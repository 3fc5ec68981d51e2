/*
 * Declares the shop's product tree for cars and jeans, where C# inheritance itself is the category
 * hierarchy: cars_2 derives from TellenoProduct, carList_1 from cars_2, allCars_1 from carList_1,
 * and each car from allCars_1, while bottom_1 sits under character_3 and each jeans class under
 * jeans_1. TellenoProductsManager browses this tree by type. findCategoryChild lists the types
 * whose BaseType is the opened category. The back button and refresh steps rebuild the parent with
 * ScriptableObject.CreateInstance(BaseType.Name). Every class therefore has a parameterless
 * constructor that sets its display name and short productID, and leaf items also call
 * constructMyId.
 */
using UnityEngine;


//all cars
public class allCars_1 : carList_1
{
	/// <summary>
	/// Category holding every car class. Its base chain is carList_1, then cars_2, then
	/// TellenoProduct, so all cars share carList_1 as the slot two levels up. Only one car is
	/// tried on or equipped at a time.
	/// </summary>
	public allCars_1(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	/// <summary>
	/// Sets the same productName and productID as carList_1, so opening it from carList_1 keeps the
	/// same title. Its id "1" is not longer than four characters, so categoryButtonClick opens it
	/// as a category instead of trying it on.
	/// </summary>
	public allCars_1() : base() {
		productName = hagwallah_strings.car;
		productID = "1"; 
	}

    public float acceleration;
    public float maxSpeed;
    public float cameraCollisionDistance;
    public float cameraDistance;
    public float cameraHeight;
}
/// <summary>
/// Derives straight from allCars_1, so findCategoryChild lists it when allCars_1 is opened, and
/// UpdateCurrentListOnScreen sorts it among the other cars by productPrice. The car ids run 1 to
/// 15, one per class, matching the number after the last underscore in each class name.
/// </summary>
public class bmwM42014_10 : allCars_1
{
	/// <summary>
	/// Like every six-argument constructor here, it passes its arguments unchanged up to
	/// TellenoProduct's constructor and neither sets a name nor calls constructMyId.
	/// </summary>
	public bmwM42014_10(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	/// <summary>
	/// Base constructors run first: cars_2 sets alking and "2", then carList_1 and allCars_1 set
	/// car and "1", and only then this body sets its own name and "10". The button label is read
	/// from a fresh CreateInstance of this type, so this body decides what the list shows.
	/// </summary>
	public bmwM42014_10() : base() {
		productName = hagwallah_strings.bmwM42014_10;
		// constructMyId runs after productID is assigned, so it sees "10" rather than the
		// inherited "1". The manager treats a product as a wearable or usable item only when its
		// productID is longer than four characters, and the category constructors skip this call.
		productID = "10"; constructMyId();
	}

}
public class chevroletCamaroZL12014_6 : allCars_1
{
	public chevroletCamaroZL12014_6(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public chevroletCamaroZL12014_6() : base() {
		productName = hagwallah_strings.chevroletCamaroZL12014_6;
		productID = "6"; constructMyId();
	}

}
public class chevroletCorvette2014_11 : allCars_1
{
	public chevroletCorvette2014_11(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public chevroletCorvette2014_11() : base() {
		productName = hagwallah_strings.chevroletCorvette2014_11;
		productID = "11"; constructMyId();
	}

}
public class dodgeChallenger2010_12 : allCars_1
{
	public dodgeChallenger2010_12(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public dodgeChallenger2010_12() : base() {
		productName = hagwallah_strings.dodgeChallenger2010_12;
		productID = "12"; constructMyId();
	}

}
public class fordMustangRTR2016_13 : allCars_1
{
	public fordMustangRTR2016_13(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public fordMustangRTR2016_13() : base() {
		productName = hagwallah_strings.fordMustangRTR2016_13;
		productID = "13"; constructMyId();
	}

}
public class fordMustangShelby2013GT500_3 : allCars_1
{
	public fordMustangShelby2013GT500_3(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public fordMustangShelby2013GT500_3() : base() {
		productName = hagwallah_strings.fordMustangShelby2013GT500_3;
		productID = "3"; constructMyId();
	}

}
public class gt862013_14 : allCars_1
{
	public gt862013_14(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public gt862013_14() : base() {
		productName = hagwallah_strings.gt862013_14;
		productID = "14"; constructMyId();
	}

}
public class holdenGts2010_8 : allCars_1
{
	public holdenGts2010_8(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public holdenGts2010_8() : base() {
		productName = hagwallah_strings.holdenGts2010_8;
		productID = "8"; constructMyId();
	}

}
public class hondaAccord2004_5 : allCars_1
{
	public hondaAccord2004_5(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public hondaAccord2004_5() : base() {
		productName = hagwallah_strings.hondaAccord2004_5;
		productID = "5"; constructMyId();
	}

}
public class lexusLx5702016_15 : allCars_1
{
	public lexusLx5702016_15(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public lexusLx5702016_15() : base() {
		productName = hagwallah_strings.lexusLx5702016_15;
		productID = "15"; constructMyId();
	}

}
public class nissanPatrolModified2008_4 : allCars_1
{
	public nissanPatrolModified2008_4(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public nissanPatrolModified2008_4() : base() {
		productName = hagwallah_strings.nissanPatrolModified2008_4;
		productID = "4"; constructMyId();
	}

}
public class toyotaCamry2008_1 : allCars_1
{
	public toyotaCamry2008_1(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public toyotaCamry2008_1() : base() {
		productName = hagwallah_strings.toyotaCamry2008_1;
		// Before constructMyId, its "1" equals the id set by carList_1, allCars_1 and blueJeans_1.
		// The manager matches tried-on and equipped entries by type, but it looks up bought
		// products in pList by productID.
		productID = "1"; constructMyId();
	}

}
public class toyotaHilux1990_2 : allCars_1
{
	public toyotaHilux1990_2(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public toyotaHilux1990_2() : base() {
		productName = hagwallah_strings.toyotaHilux1990_2;
		productID = "2"; constructMyId();
	}

}
public class toyotaJ71Kabsula2013_9 : allCars_1
{
	public toyotaJ71Kabsula2013_9(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public toyotaJ71Kabsula2013_9() : base() {
		productName = hagwallah_strings.toyotaJ71Kabsula2013_9;
		productID = "9"; constructMyId();
	}

}
public class toyotaShas2008_7 : allCars_1
{
	public toyotaShas2008_7(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public toyotaShas2008_7() : base() {
		productName = hagwallah_strings.toyotaShas2008_7;
		productID = "7"; constructMyId();
	}

}

//all cars with names
public class carList_1 : cars_2
{
	public carList_1(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	/// <summary>
	/// Suppose cars_2 is opened. findCategoryChild climbs from each car: allCars_1 is not cars_2,
	/// so it recurses on an allCars_1 instance, then on a carList_1 instance, whose base is cars_2,
	/// and adds it. For every later car, the duplicate-type check stops the climb, so one carList_1
	/// button appears.
	/// </summary>
	public carList_1() : base() {
		productName = hagwallah_strings.car;
		productID = "1"; 
	}

}

//cars, truck, suv, monster track, ...
public class cars_2 : TellenoProduct
{
	public cars_2(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	/// <summary>
	/// Its base is TellenoProduct, so it is a top-level category and never appears as a child in
	/// any list.
	/// </summary>
	public cars_2() : base() {
		// Keeps productID "2" without constructMyId, so a click opens it as a category. When it is
		// also the root passed to openShop, prepareHeader disables the back button because the two
		// types match.
		productName = hagwallah_strings.alking;
		productID = "2"; 
	}

}
/// <summary>
/// Derives from character_3, so isCharacterProduct returns true for it and for any class below it.
/// openShop then marks a character shop, whose Update hides the car shop exit button. A locked
/// item's buy button requests BuyCharClothes instead of BuyCarProducts.
/// </summary>
public class bottom_1 : character_3
{
	public bottom_1(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public bottom_1() : base() {
		productName = hagwallah_strings.bottom;
		productID = "1"; 
	}

}

//jeans
public class blackWithWhiteStripesJeans_2 : jeans_1
{
	/// <summary>
	/// The jeans classes all have jeans_1 as their base, so they share the same grandparent type
	/// name, which is what the manager compares. Trying one on hides and replaces any other
	/// tried-on item with that grandparent, and equipping an unlocked one replaces the equipped
	/// item there.
	/// </summary>
	public blackWithWhiteStripesJeans_2(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public blackWithWhiteStripesJeans_2() : base() {
		productName = hagwallah_strings.blackJeans;
		productID = "2"; constructMyId();
	}

}
public class blueJeans_1 : jeans_1
{
	public blueJeans_1(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	/// <summary>
	/// While locked, its button shows productPrice and enables child 2. Once unlocked and equipped,
	/// it enables child 3 instead.
	/// </summary>
	public blueJeans_1() : base() {
		productName = hagwallah_strings.bluejeans;
		productID = "1"; constructMyId();
	}

}
public class camoGreenJeans_3 : jeans_1
{
	public camoGreenJeans_3(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public camoGreenJeans_3() : base() {
		productName = hagwallah_strings.camoGreen;
		productID = "3"; constructMyId();
	}

}
public class darkBlackJeans_4 : jeans_1
{
	public darkBlackJeans_4(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	public darkBlackJeans_4() : base() {
		productName = hagwallah_strings.darkBlack;
		productID = "4"; constructMyId();
	}

}
public class darkBlueJeans_6 : jeans_1
{
	public darkBlueJeans_6(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, ProductGameobjectStruct _productGameobject ) : base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}	
	/// <summary>
	/// Once equipped, its productID is one of the entries that updatePhotonPlayerCustomProp joins
	/// with commas, in equipped-list order, into the player's custom property.
	/// </summary>
	public darkBlueJeans_6() : base() {
		productName = hagwallah_strings.darkBlue;
		productID = "6"; constructMyId();
	}

}
