/// <summary>
/// The six-argument form forwards everything to jeans_1; the parameterless form overwrites the
/// inherited jeans name and ID "1" with midLightBlue and "7", then calls constructMyId.
/// </summary>
public class midLightBlueJeans_7:jeans_1
{
	public midLightBlueJeans_7(string _productID, string _productName, string _productDescribtion, int _productPrice, bool _locked, TellenoProduct.ProductGameobjectStruct _productGameobject):base( _productID,  _productName,  _productDescribtion,  _productPrice,  _locked,  _productGameobject)
	{}
    public midLightBlueJeans_7() {

		productName = hagwallah_strings.midLightBlue;
		productID = "7";
        constructMyId();
    }
}
