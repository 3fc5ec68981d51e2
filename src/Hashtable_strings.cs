/// <summary>
/// Keys of the Photon custom properties, as their writers set them.
/// </summary>
public static class Hashtable_strings
{
    public const string hashtableEquipedProductsString = "equipedProductsString";
}
