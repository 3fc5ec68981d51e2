/*
 * Builds the character wearables catalog as a class tree: character_3 (a TellenoProduct) is the
 * root, the face, head, feet and full-body categories and the serwal_2 and serwalHalf_3 kinds sit
 * below it, and concrete items are the leaves. Every class has a six-argument constructor that
 * forwards its values unchanged up to TellenoProduct, and a parameterless constructor that stamps
 * a fixed productName and productID. C# runs each ancestor's parameterless constructor before a
 * class's own body, so each level overwrites the level above and a new leaf ends with its own
 * values. Only leaves call constructMyId, always after both fields hold the leaf's values.
 */
using UnityEngine;

/// <summary>
/// Leaf under serwal_2. Its id "1" differs from every other shown serwal_2 subclass, which use "3",
/// "4", "5" and "6".
/// </summary>
public class plainWhiteSerwal_1 : serwal_2 {

    /// <summary>
    /// Only forwards the six arguments through serwal_2 to TellenoProduct. Nothing is assigned here
    /// and constructMyId is not called on this path, so the caller's values are all the object gets
    /// from this file.
    /// </summary>
    public plainWhiteSerwal_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Order on construction: bottom_1's parameterless constructor, then serwal_2's (serwal name,
    /// id "2"), then this body. This body replaces both with plainWhiteSerwal and "1" before
    /// constructMyId runs, so constructMyId reads the leaf's values rather than the category's.
    /// </summary>
    public plainWhiteSerwal_1()
    {
        productName = hagwallah_strings.plainWhiteSerwal;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// Leaf under serwalHalf_3. Its siblings plainWhiteSerwalHalf_1, heartsSerwalHalf_3 and
/// zebraPinkBlueSerwalHalf_4 take ids 1, 3 and 4, so "2" is unique among them.
/// </summary>
public class blackStripesSerwalHalf_2 : serwalHalf_3 {

    public blackStripesSerwalHalf_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// serwalHalf_3 first sets serwalHalf and "3". This body then sets blackStripes and "2", so the
    /// parent's "3" is already gone when constructMyId reads productID.
    /// </summary>
    public blackStripesSerwalHalf_2()
    {
        productName = hagwallah_strings.blackStripes;
        productID = "2";
        constructMyId();
    }
}
/// <summary>
/// Category under head_4, not a leaf: redEagle_1, blackEagle_2, whiteEagle_3 and qutrahEagle_4
/// derive from it with ids 1 to 4.
/// </summary>
public class eagle_3 : head_4 {

    public eagle_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Sets the category's name and "3" and does not call constructMyId. When a subclass is built,
    /// these values last only until the subclass body overwrites them. A bare eagle_3 keeps eagle
    /// and "3" with no constructMyId call.
    /// </summary>
    public eagle_3()
    {
        productName = hagwallah_strings.eagle;
        productID = "3";
    }
}
/// <summary>
/// Although its name ends in _1 like the leaves, this class is a face_2 category with
/// plainRectangularGlassesFirstStyle_1 below it, and it does not call constructMyId.
/// </summary>
public class glassesFirstStyle_1 : face_2 {

    public glassesFirstStyle_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// On a bare instance: character_3 sets alking and "3", face_2 sets face and "2", and this body
    /// sets glassesFirstStyle and "1". The subclass then overwrites these again.
    /// </summary>
    public glassesFirstStyle_1()
    {
        productName = hagwallah_strings.glassesFirstStyle;
        productID = "1";
    }
}
/// <summary>
/// Leaf under serwalHalf_3. The class suffix and the productID match ("3"), as they do in every
/// class in this file.
/// </summary>
public class heartsSerwalHalf_3 : serwalHalf_3 {

    public heartsSerwalHalf_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }


    /// <summary>
    /// The parent serwalHalf_3 also uses "3", so after the parent's body and this one productID is
    /// "3" either way. Only productName (serwalHalf becomes hearts) shows that the leaf body ran
    /// before constructMyId.
    /// </summary>
    public heartsSerwalHalf_3()
    {
        productName = hagwallah_strings.hearts;
        productID = "3";
        constructMyId();
    }
}
/// <summary>
/// Leaf two levels below face_2, through glassesFirstStyle_1, so its constructor chain has four
/// parameterless bodies.
/// </summary>
public class plainRectangularGlassesFirstStyle_1 : glassesFirstStyle_1 {

    /// <summary>
    /// Passes its arguments through glassesFirstStyle_1, face_2 and character_3 unchanged. Each of
    /// those six-argument constructors has an empty body, so nothing is overwritten on the way up.
    /// </summary>
    public plainRectangularGlassesFirstStyle_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject){

    }

    /// <summary>
    /// Traced values: alking/"3" (character_3), then face/"2" (face_2), then glassesFirstStyle/"1"
    /// (glassesFirstStyle_1), then plainRectangularGlassesFirstStyle/"1" here. Parent and leaf both
    /// use "1", so productID alone cannot show which level set it.
    /// </summary>
    public plainRectangularGlassesFirstStyle_1()
    {
        productName = hagwallah_strings.plainRectangularGlassesFirstStyle;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// Leaf under glassesSecondStyle_4, the fourth face_2 category.
/// </summary>
public class plainRoundGlassesSecondStyle_1 : glassesSecondStyle_4 {

    public plainRoundGlassesSecondStyle_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Chain: character_3 ("3"), face_2 ("2"), glassesSecondStyle_4 ("4"), then this body sets
    /// plainRoundGlassesSecondStyle and "1" before constructMyId runs.
    /// </summary>
    public plainRoundGlassesSecondStyle_1()
    {
        productName = hagwallah_strings.plainRoundGlassesSecondStyle;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// Only shown leaf under sunglassesFirstStyle_2.
/// </summary>
public class plainBrownSunglassesFirstStyle_1 : sunglassesFirstStyle_2 {

    public plainBrownSunglassesFirstStyle_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// The parent body sets sunglassesFirstStyle and "2". This body replaces them with
    /// plainBrownSunglassesFirstStyle and "1", then calls constructMyId.
    /// </summary>
    public plainBrownSunglassesFirstStyle_1()
    {
        productName = hagwallah_strings.plainBrownSunglassesFirstStyle;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// Only shown leaf under sunglassesSecondStyle_3.
/// </summary>
public class plainBrownSunglassesSecondStyle_1 : sunglassesSecondStyle_3 {

    public plainBrownSunglassesSecondStyle_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// The parent's "3" is replaced by "1" and its name by plainBrownSunglassesSecondStyle before
    /// constructMyId. This is the same pattern as the first-style sunglasses, but the parent
    /// differs.
    /// </summary>
    public plainBrownSunglassesSecondStyle_1()
    {
        productName = hagwallah_strings.plainBrownSunglassesSecondStyle;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// Leaf under slippers_3, which is under feet_7.
/// </summary>
public class plainSlippers_1 : slippers_3 {

    public plainSlippers_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Uses the generic brown string, the same one zberiahBrown_1 uses. The two feet items share
    /// productName and productID "1" and differ only by their parent category.
    /// </summary>
    public plainSlippers_1()
    {
        productName = hagwallah_strings.brown;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// Leaf under serwalHalf_3 with id "1".
/// </summary>
public class plainWhiteSerwalHalf_1 : serwalHalf_3 {

    public plainWhiteSerwalHalf_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Sets plainWhiteSerwalHalf, a different string from plainWhiteSerwal_1's plainWhiteSerwal, so
    /// the two "1" items under the two bottom kinds get distinct names.
    /// </summary>
    public plainWhiteSerwalHalf_1()
    {
        productName = hagwallah_strings.plainWhiteSerwalHalf;
        productID = "1";
        constructMyId();
    }
}

/// <summary>
/// Leaf under sportShoes_1. The shown sport shoe leaves take ids 1, 2 and 3, each once.
/// </summary>
public class sportShoesBlackAndOrange_1 : sportShoes_1 {

    public sportShoesBlackAndOrange_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }
    /// <summary>
    /// Chain: character_3, feet_7 ("7"), sportShoes_1 ("1"), then this body. Parent and leaf both
    /// end with productID "1", so the value constructMyId sees looks the same as the category's.
    /// </summary>
    public sportShoesBlackAndOrange_1()
    {
        productName = hagwallah_strings.blackAndOrange;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// Leaf under sportShoes_1 with id "3".
/// </summary>
public class sportShoesWhiteAndBlue_3 : sportShoes_1 {

    public sportShoesWhiteAndBlue_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// The string key is blueAndWhite, in the reverse order of the class name. Renaming either one
    /// will not keep them in step.
    /// </summary>
    public sportShoesWhiteAndBlue_3()
    {
        productName = hagwallah_strings.blueAndWhite;
        productID = "3";
        constructMyId();
    }
}
/// <summary>
/// Leaf under sportShoes_1 with id "2".
/// </summary>
public class sportShoesWhiteAndGreen_2 : sportShoes_1 {

    public sportShoesWhiteAndGreen_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }


    /// <summary>
    /// Uses greenAndWhite, again in the reverse order of the class name, then calls constructMyId
    /// after the id is set.
    /// </summary>
    public sportShoesWhiteAndGreen_2()
    {
        productName = hagwallah_strings.greenAndWhite;
        productID = "2";
        constructMyId();
    }
}
/// <summary>
/// Category under face_2 with plainBrownSunglassesFirstStyle_1 below it. It has no constructMyId
/// call.
/// </summary>
public class sunglassesFirstStyle_2 : face_2 {

    public sunglassesFirstStyle_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Overwrites face_2's face/"2" with sunglassesFirstStyle/"2". The id text is unchanged from
    /// face_2, so only the name changes at this level.
    /// </summary>
    public sunglassesFirstStyle_2()
    {
        productName = hagwallah_strings.sunglassesFirstStyle;
        productID = "2";
    }
}
/// <summary>
/// Category under face_2 with plainBrownSunglassesSecondStyle_1 below it.
/// </summary>
public class sunglassesSecondStyle_3 : face_2 {

    public sunglassesSecondStyle_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }
    
    /// <summary>
    /// Overwrites face_2's values with sunglassesSecondStyle and "3". Together with the glasses
    /// classes, face_2's shown children use ids 1 to 4, each once.
    /// </summary>
    public sunglassesSecondStyle_3()
    {
        productName = hagwallah_strings.sunglassesSecondStyle;
        productID = "3";
    }
}
/// <summary>
/// Leaf under zberiah_2, which is under feet_7.
/// </summary>
public class zberiahBrown_1 : zberiah_2 {

    public zberiahBrown_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Chain: character_3 ("3"), feet_7 ("7"), zberiah_2 ("2"), then brown and "1" here before
    /// constructMyId. The brown string is shared with plainSlippers_1.
    /// </summary>
    public zberiahBrown_1()
    {
        productName = hagwallah_strings.brown;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// One of sixteen shown baseballHat_1 leaves. Their ids run from "1" to "16" with none repeated.
/// </summary>
public class acMilanBaseballHat_3 : baseballHat_1 {

    public acMilanBaseballHat_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// baseballHat_1's body sets baseballHat and "1". This body replaces them with acMilan and "3"
    /// before constructMyId.
    /// </summary>
    public acMilanBaseballHat_3()
    {
        productName = hagwallah_strings.acMilan;
        productID = "3";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "2".
/// </summary>
public class aBaseballHat_2 : baseballHat_1 {

    public aBaseballHat_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// The name is a string literal rather than a hagwallah_strings member. Whatever
    /// hagwallah_strings supplies for the other items does not apply here.
    /// </summary>
    public aBaseballHat_2()
    {
        productName = "A";
        productID = "2";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "4".
/// </summary>
public class alahliKsaBaseballHat_4 : baseballHat_1 {

    public alahliKsaBaseballHat_4
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Same pattern as the other hats: the leaf's name and id replace baseballHat/"1" before
    /// constructMyId.
    /// </summary>
    public alahliKsaBaseballHat_4()
    {
        productName = hagwallah_strings.alahliKsa;
        productID = "4";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "5".
/// </summary>
public class alainBaseballHat_5 : baseballHat_1 {

    public alainBaseballHat_5
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public alainBaseballHat_5()
    {
        productName = hagwallah_strings.alain;
        productID = "5";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "6".
/// </summary>
public class alhilalBaseballHat_6 : baseballHat_1 {

    public alhilalBaseballHat_6
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public alhilalBaseballHat_6()
    {
        productName = hagwallah_strings.alhilal;
        productID = "6";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "7".
/// </summary>
public class alnassrBaseballHat_7 : baseballHat_1 {

    public alnassrBaseballHat_7
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public alnassrBaseballHat_7()
    {
        productName = hagwallah_strings.alnassr;
        productID = "7";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "8".
/// </summary>
public class barcaBaseballHat_8 : baseballHat_1 {

    public barcaBaseballHat_8
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public barcaBaseballHat_8()
    {
        productName = hagwallah_strings.barca;
        productID = "8";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 whose id "1" matches its parent's.
/// </summary>
public class blackNyBaseballHat_1 : baseballHat_1 {

    public blackNyBaseballHat_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// baseballHat_1 already leaves productID at "1", so this assignment changes only the name:
    /// baseballHat becomes blackNyBaseballHat.
    /// </summary>
    public blackNyBaseballHat_1()
    {
        productName = hagwallah_strings.blackNyBaseballHat;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "9".
/// </summary>
public class chelseaBaseballHat_9 : baseballHat_1 {

    public chelseaBaseballHat_9
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public chelseaBaseballHat_9()
    {
        productName = hagwallah_strings.chelsea;
        productID = "9";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "10". From here the hat ids have two characters.
/// </summary>
public class interMilanBaseballHat_10 : baseballHat_1 {

    public interMilanBaseballHat_10
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public interMilanBaseballHat_10()
    {
        productName = hagwallah_strings.interMilan;
        // "10" is stored as text. Anything that sorts productID as a string would place it before
        // "2".
        productID = "10";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "11".
/// </summary>
public class itihadBaseballHat_11 : baseballHat_1 {

    public itihadBaseballHat_11
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public itihadBaseballHat_11()
    {
        productName = hagwallah_strings.itihad;
        productID = "11";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "12".
/// </summary>
public class juventusBaseballHat_12 : baseballHat_1 {

    public juventusBaseballHat_12
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public juventusBaseballHat_12()
    {
        productName = hagwallah_strings.juventus;
        productID = "12";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "13".
/// </summary>
public class laBaseballHat_13 : baseballHat_1 {

    public laBaseballHat_13
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public laBaseballHat_13()
    {
        // A literal name, like aBaseballHat_2 and pBaseballHat_15, so it is not taken from
        // hagwallah_strings.
        productName = "LA";
        productID = "13";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "14".
/// </summary>
public class mcUnitedBaseballHat_14 : baseballHat_1 {

    public mcUnitedBaseballHat_14
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public mcUnitedBaseballHat_14()
    {
        productName = hagwallah_strings.mcUnited;
        productID = "14";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with id "15".
/// </summary>
public class pBaseballHat_15 : baseballHat_1 {

    public pBaseballHat_15
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public pBaseballHat_15()
    {
        // The third literal hat name. Its id "15" is still unique among the hats.
        productName = "P";
        productID = "15";
        constructMyId();
    }
}
/// <summary>
/// Leaf under baseballHat_1 with the highest hat id, "16".
/// </summary>
public class realMadridBaseballHat_16 : baseballHat_1 {

    public realMadridBaseballHat_16
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    { 
      
    }
      
    public realMadridBaseballHat_16()
    {
        productName = hagwallah_strings.realMadrid;
        productID = "16";
        constructMyId();
    }
}
/// <summary>
/// Leaf under bintAlbakar_2, which is under head_4. The bintAlbakar_2 leaves use ids 1 to 4.
/// </summary>
public class redBintAlbakar_1 : bintAlbakar_2 {

    public redBintAlbakar_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public redBintAlbakar_1()
    {
        // Uses its own redBintAlbakar string, whereas its siblings blackBintAlbakar_2,
        // whiteBintAlbakar_3 and qutrahBintAlbakar_4 use the shared black, white and qutrah
        // strings.
        productName = hagwallah_strings.redBintAlbakar;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// Leaf under eagle_3 with id "1".
/// </summary>
public class redEagle_1 : eagle_3 {

    public redEagle_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public redEagle_1()
    {
        // Full chain for a new redEagle_1: alking/"3", then head/"4", then eagle/"3", then
        // redEagle/"1", and only then constructMyId. Each earlier pair is overwritten before
        // constructMyId runs.
        productName = hagwallah_strings.redEagle;
        productID = "1";
        constructMyId();
    }
}
/// <summary>
/// Category under feet_7 with zberiahBrown_1 below it.
/// </summary>
public class zberiah_2 : feet_7 {

    public zberiah_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }
    
    /// <summary>
    /// Overwrites feet_7's feet/"7" with zberiah/"2" and, as a category, does not call
    /// constructMyId.
    /// </summary>
    public zberiah_2()
    {
        productName = hagwallah_strings.zberiah;
        productID = "2";
    }
}
/// <summary>
/// Leaf under bintAlbakar_2 with id "2", the same text as its parent's id.
/// </summary>
public class blackBintAlbakar_2 : bintAlbakar_2 {

    public blackBintAlbakar_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public blackBintAlbakar_2()
    {
        // Uses the generic black string, also used by blackEagle_2 and blackKobra_2. Those three
        // items have identical names and differ only by their parent class.
        productName = hagwallah_strings.black;
        productID = "2";
        constructMyId();
    }
}
/// <summary>
/// Leaf under eagle_3 with id "2".
/// </summary>
public class blackEagle_2 : eagle_3 {

    public blackEagle_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public blackEagle_2()
    {
        // The name black is shared with blackBintAlbakar_2, and productID "2" matches as well. The
        // class chain (eagle_3 versus bintAlbakar_2) is the only difference in these two fields.
        productName = hagwallah_strings.black;
        productID = "2";
        constructMyId();
    }
}
/// <summary>
/// Leaf under kobra_4 with id "2" and the shared black name.
/// </summary>
public class blackKobra_2 : kobra_4 {

    public blackKobra_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public blackKobra_2()
    {
        productName = hagwallah_strings.black;
        productID = "2";
        constructMyId();
    }
}
/// <summary>
/// Category under character_3. sportShoes_1, zberiah_2 and slippers_3 derive from it with ids 1, 2
/// and 3.
/// </summary>
public class feet_7 : character_3 {

    public feet_7
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Its "7" is overwritten by whichever feet subclass is being built. Only a bare feet_7 keeps
    /// feet/"7".
    /// </summary>
    public feet_7()
    {
        productName = hagwallah_strings.feet;
        productID = "7";
    }
}
/// <summary>
/// Leaf under serwal_2 with id "3".
/// </summary>
public class hagwallahTellenoYellowSerwal_3 : serwal_2 {

    public hagwallahTellenoYellowSerwal_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public hagwallahTellenoYellowSerwal_3()
    {
        // serwal_2 first copies serwalProductName into productName. This body then replaces it
        // with hagwallahTellenoYellow and "3" before constructMyId.
        productName = hagwallah_strings.hagwallahTellenoYellow;
        productID = "3";
        constructMyId();
    }
}
/// <summary>
/// Category under character_3. baseballHat_1, bintAlbakar_2 and eagle_3 derive from it with ids 1,
/// 2 and 3.
/// </summary>
public class head_4 : character_3 {

    public head_4
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public head_4()
    {
        // Replaces character_3's alking/"3" with head/"4". Every head item passes through this
        // assignment before its own.
        productName = hagwallah_strings.head;
        productID = "4";
    }
}
/// <summary>
/// Leaf under serwal_2 with id "4".
/// </summary>
public class militaryBlueSerwal_4 : serwal_2 {

    public militaryBlueSerwal_4
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public militaryBlueSerwal_4()
    {
        productName = hagwallah_strings.militaryBlue;
        productID = "4";
        constructMyId();
    }
}
/// <summary>
/// Leaf under serwal_2 with id "5".
/// </summary>
public class militaryBrownAndGreenSerwal_5 : serwal_2 {

    public militaryBrownAndGreenSerwal_5
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public militaryBrownAndGreenSerwal_5()
    {
        productName = hagwallah_strings.militaryBrownAndGreen;
        productID = "5";
        constructMyId();
    }
}
/// <summary>
/// Leaf under bintAlbakar_2 with id "4".
/// </summary>
public class qutrahBintAlbakar_4 : bintAlbakar_2 {

    public qutrahBintAlbakar_4
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public qutrahBintAlbakar_4()
    {
        // The qutrah string and id "4" are both shared with qutrahEagle_4, so only the parent
        // class separates the two.
        productName = hagwallah_strings.qutrah;
        productID = "4";
        constructMyId();
    }
}
/// <summary>
/// Leaf under eagle_3 with id "4".
/// </summary>
public class qutrahEagle_4 : eagle_3 {

    public qutrahEagle_4
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public qutrahEagle_4()
    {
        productName = hagwallah_strings.qutrah;
        productID = "4";
        constructMyId();
    }
}
/// <summary>
/// Leaf under serwal_2 with the highest serwal id, "6".
/// </summary>
public class simpleYellowPantsSerwal_6 : serwal_2 {

    public simpleYellowPantsSerwal_6
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public simpleYellowPantsSerwal_6()
    {
        productName = hagwallah_strings.simpleYellowPants;
        productID = "6";
        constructMyId();
    }
}
/// <summary>
/// Category under feet_7 with plainSlippers_1 below it.
/// </summary>
public class slippers_3 : feet_7 {

    public slippers_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {
    }

    /// <summary>
    /// Replaces feet/"7" with slippers/"3" and does not call constructMyId. plainSlippers_1
    /// overwrites both afterwards.
    /// </summary>
    public slippers_3()
    {
        productName = hagwallah_strings.slippers;
        productID = "3";
    }
}
/// <summary>
/// Category under fullBody_3 with plainWhiteThob_1 below it.
/// </summary>
public class thob_1 : fullBody_3 {

    public thob_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Replaces fullBody/"3" with thob/"1". Because this class has no constructMyId call, a bare
    /// thob_1 is set up differently from its leaf.
    /// </summary>
    public thob_1()
    {
        productName = hagwallah_strings.thob;
        productID = "1";
    }
}
/// <summary>
/// Leaf under bintAlbakar_2 with id "3" and the shared white name.
/// </summary>
public class whiteBintAlbakar_3 : bintAlbakar_2 {

    public whiteBintAlbakar_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public whiteBintAlbakar_3()
    {
        productName = hagwallah_strings.white;
        productID = "3";
        constructMyId();
    }
}
/// <summary>
/// Leaf under eagle_3 with id "3", the same text as its parent's id.
/// </summary>
public class whiteEagle_3 : eagle_3 {

    public whiteEagle_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public whiteEagle_3()
    {
        // The white name and id "3" are both shared with whiteBintAlbakar_3. Here productID is
        // also unchanged from eagle_3's "3", so only the name changes at this level.
        productName = hagwallah_strings.white;
        productID = "3";
        constructMyId();
    }
}
/// <summary>
/// Leaf under serwalHalf_3 with the highest half-serwal id, "4".
/// </summary>
public class zebraPinkBlueSerwalHalf_4 : serwalHalf_3 {

    public zebraPinkBlueSerwalHalf_4
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }
     
    public zebraPinkBlueSerwalHalf_4()
    {
        productName = hagwallah_strings.zebraPinkBlue;
        productID = "4";
        constructMyId();
    }
}
/// <summary>
/// Category under head_4 with sixteen shown leaves. It has no constructMyId call of its own.
/// </summary>
public class baseballHat_1 : head_4 {

    public baseballHat_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public baseballHat_1()
    {
        // Every hat constructor passes through here, so "1" is briefly the id of every hat under
        // construction before the leaf replaces it.
        productName = hagwallah_strings.baseballHat;
        productID = "1";
    }
}
/// <summary>
/// Category under head_4 with four shown leaves.
/// </summary>
public class bintAlbakar_2 : head_4 {

    public bintAlbakar_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    public bintAlbakar_2()
    {
        // Replaces head/"4" with bintAlbakar/"2". Its leaves then overwrite both before calling
        // constructMyId.
        productName = hagwallah_strings.bintAlbakar;
        productID = "2";
    }
}
/// <summary>
/// Root of the category tree under TellenoProduct. Every parameterless constructor below runs this
/// one first, then each subclass overwrites productName and productID, so only the most derived
/// class's values remain.
/// </summary>
public class character_3 : TellenoProduct {

    /// <summary>
    /// Passes the six values straight to TellenoProduct. This path never touches the defaults set
    /// in the parameterless constructor.
    /// </summary>
    public character_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Because no base call is written here, C# first runs TellenoProduct's parameterless
    /// constructor. These two assignments therefore land after it and before any category body.
    /// </summary>
    public character_3()
    {
        productName = hagwallah_strings.alking;
        productID = "3";
    }
}
/// <summary>
/// Category under character_3 for glasses and sunglasses. Its four shown children take ids 1 to 4.
/// </summary>
public class face_2 : character_3 {

    public face_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Replaces alking/"3" with face/"2". Each glasses and sunglasses item passes through this
    /// before its own category's body.
    /// </summary>
    public face_2()
    {
        productName = hagwallah_strings.face;
        productID = "2";
    }
}
public class serwal_2 : bottom_1 {

    /// <summary>
    /// As a C# field initializer it is set before any constructor body here runs, so it is ready
    /// when the parameterless body copies it. It is private, so subclasses cannot read it.
    /// </summary>
    private string serwalProductName = hagwallah_strings.serwal;
    public serwal_2
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {

    }

    /// <summary>
    /// Copies the private field rather than reading hagwallah_strings directly. The result is the
    /// same serwal string, and each serwal leaf overwrites it afterwards.
    /// </summary>
    public serwal_2()
    {
        productName = serwalProductName;
        productID = "2";
    }
}
public class serwalHalf_3 : bottom_1 {

    /// <summary>
    /// Mirrors serwalProductName: it is initialized ahead of the constructor bodies and copied into
    /// productName only by the parameterless constructor.
    /// </summary>
    private string serwalHalfProductName = hagwallah_strings.serwalHalf;

    public serwalHalf_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject){
    }

    /// <summary>
    /// Sets serwalHalf/"3" after bottom_1's parameterless constructor. Each of the four half-serwal
    /// leaves then replaces both.
    /// </summary>
    public serwalHalf_3()
    {
        productName = serwalHalfProductName;
        productID = "3";
    }
}
/// <summary>
/// Category under feet_7. Three shown leaves use ids 1 to 3.
/// </summary>
public class sportShoes_1 : feet_7 {

    public sportShoes_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {
    }

    public sportShoes_1()
    {
        // Replaces feet/"7" with sportShoes/"1". A leaf that also uses "1" leaves the id text
        // unchanged.
        productName = hagwallah_strings.sportShoes;
        productID = "1";
    }
}
/// <summary>
/// Category under character_3 with thob_1 below it.
/// </summary>
public class fullBody_3 : character_3 {

    public fullBody_3
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject)
    {
    }

    public fullBody_3()
    {
        // Overwrites alking with fullBody but keeps the same id text "3" as character_3.
        productName = hagwallah_strings.fullBody;
        productID = "3";
    }
}
/// <summary>
/// Leaf three levels below character_3, through fullBody_3 and thob_1.
/// </summary>
public class plainWhiteThob_1 : thob_1 {

    public plainWhiteThob_1
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject) { }

    /// <summary>
    /// Traced values: alking/"3", then fullBody/"3", then thob/"1", then plainWhiteThob/"1" here,
    /// followed by constructMyId. The id never changes after fullBody_3 reaches "1" at thob_1.
    /// </summary>
    public plainWhiteThob_1() {
        productName = hagwallah_strings.plainWhiteThob;
        productID = "1";
        constructMyId();
    }
}

/// <summary>
/// Category under face_2 with plainRoundGlassesSecondStyle_1 below it.
/// </summary>
public class glassesSecondStyle_4 : face_2{

    public glassesSecondStyle_4
    (string _productID
        , string _productName
        , string _productDescribtion
        , int _productPrice
        , bool _locked
        , TellenoProduct.ProductGameobjectStruct _productGameobject)
        : base(_productID
            , _productName
            , _productDescribtion
            , _productPrice
            , _locked
            , _productGameobject) {
    }
    
    /// <summary>
    /// Replaces face/"2" with glassesSecondStyle/"4". As a category it does not call constructMyId;
    /// its leaf does.
    /// </summary>
    public glassesSecondStyle_4() {
        productName = hagwallah_strings.glassesSecondStyle;
        productID = "4";
    }
}
