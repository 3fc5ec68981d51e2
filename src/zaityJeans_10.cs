/// <summary>
/// Either hands six explicit values to jeans_1, or sets the zaity name and ID "10" over the
/// inherited jeans defaults and calls constructMyId.
/// </summary>
public class zaityJeans_10:jeans_1
{
	public zaityJeans_10(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, TellenoProduct.ProductGameobjectStruct _productGameobject):base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}
    public zaityJeans_10() {

		productName = hagwallah_strings.zaity;
		productID = "10";
        constructMyId();
    }
}
