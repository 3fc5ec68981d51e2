/// <summary>
/// Forwards six given values to jeans_1, or without arguments replaces the jeans defaults with the
/// pinkBlackJeans name and ID "8" before calling constructMyId.
/// </summary>
public class pinkBlackJeans_8:jeans_1
{
	public pinkBlackJeans_8(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, TellenoProduct.ProductGameobjectStruct _productGameobject):base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}
    public pinkBlackJeans_8() {

		productName = hagwallah_strings.pinkBlackJeans;
		productID = "8";
        constructMyId();
    }
}
