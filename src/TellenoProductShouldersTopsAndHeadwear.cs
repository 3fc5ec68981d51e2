/*
 * Defines shop products for shoulder pieces, tops and headwear as a class tree in which each
 * level's parameterless constructor stamps a productName taken from hagwallah_strings and a string
 * productID. Creating a leaf with new runs the constructors from the root down, so each level
 * overwrites the pair its parent set and the leaf's pair is the last one written. Leaf classes
 * then call constructMyId once their own values are in place, while the category and subcategory
 * classes never call it. The six-argument constructors hand caller-supplied values straight up to
 * character_3 or head_4 and set nothing at any level shown here.
 */
using UnityEngine;


/// <summary>
/// Category node directly under character_3 and parent of shemagh_1; its ID "5" differs from
/// top_6's "6", the other character_3 subclass declared here.
/// </summary>
public class shoulder_5: character_3 {
	
	/// <summary>
	/// Runs after character_3's parameterless constructor, so any name or ID set there is
	/// overwritten here, and each subclass's body overwrites these values again.
	/// </summary>
	public shoulder_5(){
		productName 		= hagwallah_strings.shoulder;		
		productID           = "5";
	}


	/// <summary>
	/// Six-argument path: every value goes to the base unchanged and nothing is assigned here, so
	/// the hard-coded "5" and hagwallah_strings.shoulder are not used when an item is built this
	/// way.
	/// </summary>
	public shoulder_5(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,		
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,			
			_productGameobject) {
	}
}


/// <summary>
/// Groups the four shemagh leaves, whose IDs "1" to "4" are distinct among themselves but repeat
/// IDs used under other parents.
/// </summary>
public class shemagh_1: shoulder_5 {
	/// <summary>
	/// Trace for new shemagh_1(): shoulder_5() first sets productID to "5", then this body sets it
	/// to "1", leaving "1" and the shemagh name; this level does not call constructMyId.
	/// </summary>
	public shemagh_1(){
		productName 		= hagwallah_strings.shemagh;		
		productID           = "1";
	}
	
	/// <summary>
	/// Leaf classes chain their own six-argument constructors through this one, so it has to stay
	/// even though it only forwards.
	/// </summary>
	public shemagh_1(string _productID,
					string _productName,
					string _productDescribtion,
					int _productPrice,
	                bool _locked,
	                TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

/// <summary>
/// Trace for new redShemagh_1(): productID goes "5" in shoulder_5, "1" in shemagh_1 and "1" again
/// here, and productName ends as hagwallah_strings.redShemagh.
/// </summary>
public class redShemagh_1: shemagh_1 {
	public redShemagh_1(){
		productName 		= hagwallah_strings.redShemagh;		
		productID           = "1";
		// Placed after both assignments so it sees this leaf's own name and ID; above them it
		// would see shemagh_1's pair, which has the same ID "1" but the shemagh name.
		constructMyId();
	}
	/// <summary>
	/// Neither this constructor nor shemagh_1 or shoulder_5 calls constructMyId, unlike the
	/// parameterless constructor above.
	/// </summary>
	public redShemagh_1(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

/// <summary>
/// The name comes from the shared hagwallah_strings.black, also used by plainBlackSinglet_2 and
/// blackLetma_3, so productName alone does not tell these three apart.
/// </summary>
public class blackShemagh_2: shemagh_1 {
	public blackShemagh_2(){
		productName 		= hagwallah_strings.black;		
		productID           = "2";
		constructMyId();
	}
	public blackShemagh_2(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
/// <summary>
/// Shares hagwallah_strings.white with whiteKobra_3 and whiteLetma_7.
/// </summary>
public class whiteShemagh_3: shemagh_1 {
	public whiteShemagh_3(){
		productName 		= hagwallah_strings.white;		
		productID           = "3";
		constructMyId();
	}
	public whiteShemagh_3(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

/// <summary>
/// Uses the same hagwallah_strings.qutrah name and the same ID "4" as qutrahKobra_4; the two differ
/// in class and parent chain (shemagh_1 under shoulder_5 versus kobra_4 under head_4).
/// </summary>
public class qutrahShemagh_4: shemagh_1 {
	public qutrahShemagh_4(){
		productName 		= hagwallah_strings.qutrah;		
		productID           = "4";
		constructMyId();
	}
	public qutrahShemagh_4(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}


/// <summary>
/// Second character_3 category, splitting tops into singlet_1 with ID "1" and tshirt_2 with ID "2".
/// </summary>
public class top_6: character_3 {
	public top_6(){
		productName 		= hagwallah_strings.top;		
		productID           = "6";
	}
	/// <summary>
	/// As with the other six-argument constructors, the caller's values are used instead of this
	/// level's hard-coded "6" and hagwallah_strings.top.
	/// </summary>
	public top_6(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

/// <summary>
/// Its own ID "1" is distinct from tshirt_2's "2" under top_6; its three leaves use "1" to "3".
/// </summary>
public class singlet_1: top_6 {
	public singlet_1(){
		// Trace for new singlet_1(): top_6() sets "6", then this body sets "1".
		productName 		= hagwallah_strings.singlet;		
		productID           = "1";
	}
	public singlet_1(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

/// <summary>
/// Unlike its black and red siblings, which reuse generic colour strings, this leaf takes its own
/// hagwallah_strings.plainWhiteSinglet name.
/// </summary>
public class plainWhiteSinglet_1: singlet_1 {
	public plainWhiteSinglet_1(){
		productName 		= hagwallah_strings.plainWhiteSinglet;		
		productID           = "1";
		constructMyId();
	}
	public plainWhiteSinglet_1(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
/// <summary>
/// Same ID "2" and same black name as blackShemagh_2; the parent chain top_6, singlet_1 versus
/// shoulder_5, shemagh_1 is what differs.
/// </summary>
public class plainBlackSinglet_2: singlet_1 {
	public plainBlackSinglet_2(){
		productName 		= hagwallah_strings.black;		
		productID           = "2";
		constructMyId();
	}
	public plainBlackSinglet_2(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
/// <summary>
/// Last singlet; IDs under singlet_1 are "1", "2" and "3", so an added singlet needs one not among
/// them to stay distinct from its siblings.
/// </summary>
public class plainRedSinglet_3: singlet_1 {
	public plainRedSinglet_3(){
		productName 		= hagwallah_strings.red;		
		productID           = "3";
		constructMyId();
	}
	public plainRedSinglet_3(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

/// <summary>
/// Largest group: 29 leaves with IDs "1" through "29", no gaps or repeats, each equal to the number
/// ending its class name.
/// </summary>
public class tshirt_2: top_6 {
	public tshirt_2(){
		productName 		= hagwallah_strings.tshirt;		
		// Because IDs are strings, ordinal ordering puts "10" to "19" between "1" and "2", so any
		// sort on productID here is not numeric.
		productID           = "2";
	}
	public tshirt_2(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

/// <summary>
/// Trace for new plainWhiteTshirt_1(): "6" from top_6, "2" from tshirt_2, then "1" here before
/// constructMyId runs.
/// </summary>
public class plainWhiteTshirt_1: tshirt_2 {
	public plainWhiteTshirt_1(){
		productName 		= hagwallah_strings.plainWhiteTshirt;		
		productID           = "1";
		constructMyId();
	}
	public plainWhiteTshirt_1(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

/// <summary>
/// Trace for new acMilanTshirt_2(): productID goes "6", "2", "2", so its final ID equals tshirt_2's
/// own.
/// </summary>
public class acMilanTshirt_2: tshirt_2 {
	public acMilanTshirt_2(){
		productName 		= hagwallah_strings.acMilan;		
		productID           = "2";
		constructMyId();
	}
	public acMilanTshirt_2(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

public class alhilalTshirt_3: tshirt_2 {
	public alhilalTshirt_3(){
		productName 		= hagwallah_strings.alhilal;		
		productID           = "3";
		constructMyId();
	}
	public alhilalTshirt_3(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
/// <summary>
/// The string field is alahliKsa, not a name matching the class, so a search for one name will not
/// find the other.
/// </summary>
public class alahliTshirt_4: tshirt_2 {
	public alahliTshirt_4(){
		productName 		= hagwallah_strings.alahliKsa;		
		productID           = "4";
		constructMyId();
	}
	public alahliTshirt_4(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
public class alahliEmartyTshirt_5: tshirt_2 {
	public alahliEmartyTshirt_5(){
		// The class name has alahliEmarty but the string field is ahliEmarty.
		productName 		= hagwallah_strings.ahliEmarty;		
		productID           = "5";
		constructMyId();
	}
	public alahliEmartyTshirt_5(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
public class alainEmartyTshirt_6: tshirt_2 {
	public alainEmartyTshirt_6(){
		// The class name ends in Emarty but its string field is plain alain.
		productName 		= hagwallah_strings.alain;		
		productID           = "6";
		constructMyId();
	}
	public alainEmartyTshirt_6(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class alnassrTshirt_7: tshirt_2 {
	public alnassrTshirt_7(){
		productName 		= hagwallah_strings.alnassr;		
		productID           = "7";
		constructMyId();
	}
	public alnassrTshirt_7(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class alqadisiahKuwaitTshirt_8: tshirt_2 {
	/// <summary>
	/// ID "8" belongs only to this class within tshirt_2; IDs stay unique among these siblings but
	/// repeat across groups, as "8" is also yellowAndBlackLetma_8's.
	/// </summary>
	public alqadisiahKuwaitTshirt_8(){
		productName 		= hagwallah_strings.alqadisiahKuwait;		
		productID           = "8";
		constructMyId();
	}
	public alqadisiahKuwaitTshirt_8(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class alsaddQataryTshirt_9: tshirt_2 {
	public alsaddQataryTshirt_9(){
		productName 		= hagwallah_strings.alsaddQatary;		
		productID           = "9";
		constructMyId();
	}
	public alsaddQataryTshirt_9(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class angryEmojiTshirt_10: tshirt_2 {
	/// <summary>
	/// First two-character productID in the tshirt group; IDs "10" to "29" follow.
	/// </summary>
	public angryEmojiTshirt_10(){
		productName 		= hagwallah_strings.angryFace;		
		productID           = "10";
		constructMyId();
	}
	public angryEmojiTshirt_10(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class barcaTshirt_11: tshirt_2 {
	public barcaTshirt_11(){
		productName 		= hagwallah_strings.barca;		
		productID           = "11";
		constructMyId();
	}
	public barcaTshirt_11(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class bayernMunichTshirt_12: tshirt_2 {
	public bayernMunichTshirt_12(){
		productName 		= hagwallah_strings.bayernMunich;		
		productID           = "12";
		constructMyId();
	}
	/// <summary>
	/// Six-argument path: only the caller's arguments reach the base, so "12" and the bayernMunich
	/// string are not applied.
	/// </summary>
	public bayernMunichTshirt_12(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class camryDriftSidewaysTshirt_13: tshirt_2 {
	public camryDriftSidewaysTshirt_13(){
		productName 		= hagwallah_strings.camryDriftSideways;		
		productID           = "13";
		constructMyId();
	}
	public camryDriftSidewaysTshirt_13(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class catTshirt_14: tshirt_2 {
	/// <summary>
	/// catTshirt_14 takes hagwallah_strings.kingCat, so the class and string names differ.
	/// </summary>
	public catTshirt_14(){
		productName 		= hagwallah_strings.kingCat;		
		productID           = "14";
		constructMyId();
	}
	public catTshirt_14(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class chelseaTshirt_15: tshirt_2 {
	public chelseaTshirt_15(){
		productName 		= hagwallah_strings.chelsea;		
		productID           = "15";
		constructMyId();
	}
	public chelseaTshirt_15(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class interMilanTshirt_16: tshirt_2 {
	public interMilanTshirt_16(){
		productName 		= hagwallah_strings.interMilan;		
		productID           = "16";
		constructMyId();
	}
	public interMilanTshirt_16(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class ittihadTshirt_17: tshirt_2 {
	/// <summary>
	/// The string field is itihad, spelled differently from the class name ittihadTshirt_17.
	/// </summary>
	public ittihadTshirt_17(){
		productName 		= hagwallah_strings.itihad;		
		productID           = "17";
		constructMyId();
	}
	public ittihadTshirt_17(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class joyEmojiTshirt_18: tshirt_2 {
	/// <summary>
	/// The emoji classes (angry, joy, wink) and unamusedTshirt_27, trollFaceTshirt_26 and
	/// jockerTshirt_29 all take hagwallah_strings fields ending in Face.
	/// </summary>
	public joyEmojiTshirt_18(){
		productName 		= hagwallah_strings.joyFace;		
		productID           = "18";
		constructMyId();
	}
	public joyEmojiTshirt_18(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class juventuseTshirt_19: tshirt_2 {
	/// <summary>
	/// The string field is juventus, without the trailing e of the class name.
	/// </summary>
	public juventuseTshirt_19(){
		productName 		= hagwallah_strings.juventus;		
		productID           = "19";
		constructMyId();
	}
	public juventuseTshirt_19(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class mcUnitedTshirt_20: tshirt_2 {
	public mcUnitedTshirt_20(){
		productName 		= hagwallah_strings.mcUnited;		
		productID           = "20";
		constructMyId();
	}
	public mcUnitedTshirt_20(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class mirindaCitriusTshirt_21: tshirt_2 {
	/// <summary>
	/// The string field is mirindaCitrus, while the class is spelled mirindaCitrius.
	/// </summary>
	public mirindaCitriusTshirt_21(){
		productName 		= hagwallah_strings.mirindaCitrus;		
		productID           = "21";
		constructMyId();
	}
	public mirindaCitriusTshirt_21(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class mustacheAndTarbooshTshirt_22: tshirt_2 {
	public mustacheAndTarbooshTshirt_22(){
		productName 		= hagwallah_strings.mustacheAndTarboosh;		
		productID           = "22";
		constructMyId();
	}
	public mustacheAndTarbooshTshirt_22(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class peaceTshirt_23: tshirt_2 {
	public peaceTshirt_23(){
		productName 		= hagwallah_strings.peace;		
		productID           = "23";
		constructMyId();
	}
	public peaceTshirt_23(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class realMadridTshirt_24: tshirt_2 {
	public realMadridTshirt_24(){
		productName 		= hagwallah_strings.realMadrid;		
		productID           = "24";
		constructMyId();
	}
	public realMadridTshirt_24(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class redHalaPeaceTshirt_25: tshirt_2 {
	/// <summary>
	/// Its name comes from hagwallah_strings.halaBelEal, not a field named after the class.
	/// </summary>
	public redHalaPeaceTshirt_25(){
		productName 		= hagwallah_strings.halaBelEal;		
		productID           = "25";
		constructMyId();
	}
	public redHalaPeaceTshirt_25(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class trollFaceTshirt_26: tshirt_2 {
	public trollFaceTshirt_26(){
		productName 		= hagwallah_strings.trollFace;		
		productID           = "26";
		constructMyId();
	}
	public trollFaceTshirt_26(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class unamusedTshirt_27: tshirt_2 {
	public unamusedTshirt_27(){
		productName 		= hagwallah_strings.unamusedFace;		
		productID           = "27";
		constructMyId();
	}
	public unamusedTshirt_27(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class winkEmojiTshirt_28: tshirt_2 {
	public winkEmojiTshirt_28(){
		productName 		= hagwallah_strings.winkFace;		
		productID           = "28";
		constructMyId();
	}
	public winkEmojiTshirt_28(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}public class jockerTshirt_29: tshirt_2 {
	/// <summary>
	/// Last t-shirt, ID "29"; constructMyId runs after the leaf's pair as in every leaf above.
	/// </summary>
	public jockerTshirt_29(){
		productName 		= hagwallah_strings.jockerFace;		
		productID           = "29";
		constructMyId();
	}
	public jockerTshirt_29(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}



// ====================================== hats ======================================= //

//kobra
public class kobra_4: head_4 {
	/// <summary>
	/// Head_4 category for the kobra leaves; kobra_4 "4", letma_5 "5" and taqiah_6 "6" give
	/// head_4's three children distinct IDs.
	/// </summary>
	public kobra_4(){
		productName 		= hagwallah_strings.kobra;		
		productID           = "4";
	}
	public kobra_4(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

//qutrah
public class qutrahKobra_4: kobra_4 {
	/// <summary>
	/// Its ID "4" equals kobra_4's: new qutrahKobra_4() sets "4" in kobra_4 and "4" again here, so
	/// after construction productID matches the parent category's, and only productName and the
	/// class differ from a bare kobra_4.
	/// </summary>
	public qutrahKobra_4(){
		productName 		= hagwallah_strings.qutrah;		
		productID           = "4";
		constructMyId();
	}
	public qutrahKobra_4(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

//red
public class redKobra_1: kobra_4 {
	/// <summary>
	/// Kobra leaf IDs are "1", "3" and "4", declared in the order 4, 1, 3; declaration order has no
	/// effect on the values.
	/// </summary>
	public redKobra_1(){
		productName 		= hagwallah_strings.redKobra;		
		productID           = "1";
		constructMyId();
	}
	public redKobra_1(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

//white/red
public class whiteKobra_3: kobra_4 {
	/// <summary>
	/// Takes the generic hagwallah_strings.white shared with whiteShemagh_3 and whiteLetma_7.
	/// </summary>
	public whiteKobra_3(){
		productName 		= hagwallah_strings.white;		
		productID           = "3";
		constructMyId();
	}
	public whiteKobra_3(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

//letma
public class letma_5: head_4 {
	/// <summary>
	/// Second head_4 category, with ten leaves whose IDs run "1" to "10" without gaps.
	/// </summary>
	public letma_5(){
		productName 		= hagwallah_strings.letma;		
		// Trace for new letma_5(): head_4's constructor runs, then this body sets "5" and the
		// letma name.
		productID           = "5";
	}
	public letma_5(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

//red
public class redLetma_1: letma_5 {
	/// <summary>
	/// Uses its own hagwallah_strings.redLetma rather than a generic colour string.
	/// </summary>
	public redLetma_1(){
		productName 		= hagwallah_strings.redLetma;		
		productID           = "1";
		constructMyId();
	}
	public redLetma_1(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//allBlack
public class allBlackLetma_2: letma_5 {
	/// <summary>
	/// Name comes from hagwallah_strings.blackScarf, while blackLetma_3 below uses the generic
	/// black; the two leaves differ in both name and ID.
	/// </summary>
	public allBlackLetma_2(){
		productName 		= hagwallah_strings.blackScarf;		
		productID           = "2";
		constructMyId();
	}
	/// <summary>
	/// Six-argument constructors in every class here pass the same six values in the same order;
	/// changing the parameter list at one level breaks every subclass that chains to it.
	/// </summary>
	public allBlackLetma_2(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//blackOuter
public class blackLetma_3: letma_5 {
	public blackLetma_3(){
		productName 		= hagwallah_strings.black;		
		productID           = "3";
		constructMyId();
	}
	public blackLetma_3(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//blueAndWhite
public class blueAndWhiteLetma_4: letma_5 {
	public blueAndWhiteLetma_4(){
		productName 		= hagwallah_strings.blueAndWhite;		
		productID           = "4";
		constructMyId();
	}
	public blueAndWhiteLetma_4(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//greenAndWhite
public class greenAndWhiteLetma_5: letma_5 {
	/// <summary>
	/// ID "5" equals the parent letma_5's ID, so after new greenAndWhiteLetma_5() productID reads
	/// "5" at both levels.
	/// </summary>
	public greenAndWhiteLetma_5(){
		productName 		= hagwallah_strings.greenAndWhite;		
		productID           = "5";
		constructMyId();
	}
	public greenAndWhiteLetma_5(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//qutrah
public class qutrahLetma_6: letma_5 {
	/// <summary>
	/// Third use of hagwallah_strings.qutrah; here the ID is "6", unlike the "4" of qutrahShemagh_4
	/// and qutrahKobra_4.
	/// </summary>
	public qutrahLetma_6(){
		productName 		= hagwallah_strings.qutrah;		
		productID           = "6";
		constructMyId();
	}
	public qutrahLetma_6(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//white
public class whiteLetma_7: letma_5 {
	public whiteLetma_7(){
		productName 		= hagwallah_strings.white;		
		productID           = "7";
		constructMyId();
	}
	public whiteLetma_7(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//yellowAndBlack
public class yellowAndBlackLetma_8: letma_5 {
	public yellowAndBlackLetma_8(){
		productName 		= hagwallah_strings.yellowAndBlack;		
		productID           = "8";
		constructMyId();
	}
	public yellowAndBlackLetma_8(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//yellowAndBlue
public class yellowAndBlueLetma_9: letma_5 {
	/// <summary>
	/// yellowAndBlack and yellowAndBlue differ by one word in both class and string names; their
	/// IDs "8" and "9" keep them apart.
	/// </summary>
	public yellowAndBlueLetma_9(){
		productName 		= hagwallah_strings.yellowAndBlue;		
		productID           = "9";
		constructMyId();
	}
	public yellowAndBlueLetma_9(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//pink
public class pinkLetma_10: letma_5 {
	/// <summary>
	/// The only two-character ID among the letma leaves.
	/// </summary>
	public pinkLetma_10(){
		productName 		= hagwallah_strings.pink;		
		productID           = "10";
		constructMyId();
	}
	public pinkLetma_10(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}



//taqiah
public class taqiah_6: head_4 {
	/// <summary>
	/// Third head_4 category; its four leaves hold IDs "1" to "4" but are declared in the order 1,
	/// 4, 2, 3.
	/// </summary>
	public taqiah_6(){
		productName 		= hagwallah_strings.taqiah;		
		productID           = "6";
	}
	public taqiah_6(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}

//plainWhite
public class plainWhiteTaqiah_1: taqiah_6 {
	/// <summary>
	/// Takes the dedicated plainWhiteTaqiah string, as plainWhiteSinglet_1 and plainWhiteTshirt_1
	/// do in their groups.
	/// </summary>
	public plainWhiteTaqiah_1(){
		productName 		= hagwallah_strings.plainWhiteTaqiah;		
		productID           = "1";
		constructMyId();
	}
	public plainWhiteTaqiah_1(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//silver
public class silverTaqiah_4: taqiah_6 {
	/// <summary>
	/// Declared second but holds ID "4"; the number in the body, not declaration order, sets the
	/// ID.
	/// </summary>
	public silverTaqiah_4(){
		productName 		= hagwallah_strings.silver;		
		productID           = "4";
		constructMyId();
	}
	public silverTaqiah_4(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//golden
public class goldenTaqiah_2: taqiah_6 {
	public goldenTaqiah_2(){
		productName 		= hagwallah_strings.golden;		
		productID           = "2";
		constructMyId();
	}
	public goldenTaqiah_2(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
//holes
public class holesTaqiah_3: taqiah_6 {
	/// <summary>
	/// Last class in the file; like every leaf, its parameterless constructor ends with
	/// constructMyId after setting its own name and ID.
	/// </summary>
	public holesTaqiah_3(){
		productName 		= hagwallah_strings.holes;		
		productID           = "3";
		constructMyId();
	}
	/// <summary>
	/// A six-argument build of this leaf skips both the "3"/holes assignment and constructMyId.
	/// </summary>
	public holesTaqiah_3(string _productID,
		string _productName,
		string _productDescribtion,
		int _productPrice,
		bool _locked,
		TellenoProduct.ProductGameobjectStruct _productGameobject)
		: base (
			_productID,
			_productName,
			_productDescribtion,
			_productPrice,
			_locked,
			_productGameobject) {
	}
}
