/// <summary>
/// Passes six product values straight to bottom_1, or without arguments sets the jeans name and ID
/// "1", which subclasses then overwrite.
/// </summary>
public class jeans_1:bottom_1
{
	public jeans_1(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, TellenoProduct.ProductGameobjectStruct _productGameobject):base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}
    public jeans_1() {

		productName = hagwallah_strings.jeans;
		productID = "1";
    }
}
