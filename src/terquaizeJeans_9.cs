/// <summary>
/// Without arguments, the jeans_1 constructor runs first, so the terquaizeJeans name and ID "9" set
/// here replace its values and are in place when constructMyId is called.
/// </summary>
public class terquaizeJeans_9:jeans_1
{
	public terquaizeJeans_9(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, TellenoProduct.ProductGameobjectStruct _productGameobject):base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}
    public terquaizeJeans_9() {

		productName = hagwallah_strings.terquaizeJeans;
		productID = "9";
        constructMyId();
    }
}
