/// <summary>
/// Without arguments, jeans_1() first sets name jeans and ID "1"; this body then replaces them with
/// lightBlueSkyLike and "5" before constructMyId runs.
/// </summary>
public class lightBlueJeans_5:jeans_1
{
	public lightBlueJeans_5(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, TellenoProduct.ProductGameobjectStruct _productGameobject):base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}
    public lightBlueJeans_5() {

		productName = hagwallah_strings.lightBlueSkyLike;
		productID = "5";
        constructMyId();
    }
}
