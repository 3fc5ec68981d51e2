/// <summary>
/// Forwards six explicit product values unchanged to serwal_2, or, with no arguments, overrides the
/// base defaults with a hagwallah_strings name and ID "2" before calling constructMyId.
/// </summary>
public class greyAndBlackLeatherWithPocketsSerwal_2:serwal_2
{
	public greyAndBlackLeatherWithPocketsSerwal_2(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, TellenoProduct.ProductGameobjectStruct _productGameobject):base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}
    public greyAndBlackLeatherWithPocketsSerwal_2() {

		productName = hagwallah_strings.greyAndBlackLeatherWithPockets;
		productID = "2";
        constructMyId();
    }
}
