/*
 * Holds the game's visible text as public static string fields of one static class, so any script
 * reads a label directly, for example hagwallah_strings.priceString, without creating an object.
 * Every Arabic literal except registrationTip goes through ArabicUtilities.reshapeSentence inside
 * its field initializer. The shaping work therefore runs once, when the class is initialized, and
 * readers get the processed result. registrationTip goes through ArabicFixer.Fix instead, while
 * brand names, model names and a short tag are stored as plain Latin literals with no processing.
 * The fields are not readonly, so an assignment anywhere replaces the text for every later reader.
 */
using UnityEngine;
using ArabicSupport;


/// <summary>
/// Being static, the class has no instances and its only state is the fields below, set by the type
/// initializer in declaration order. There is no static constructor, so the runtime may run that
/// initializer at any point before the first field read. An exception thrown by any single reshape
/// call would surface as a TypeInitializationException on access to any field, not just the one
/// that failed.
/// </summary>
public static class hagwallah_strings{

/// <summary>
/// The stored value is what reshapeSentence returned, not the literal itself. Any code that
/// compares against these fields or builds longer strings from them is working with the processed
/// form.
/// </summary>
public  static string priceString = ArabicUtilities.reshapeSentence("السعر");
/// <summary>
/// The literal here ends with a space after the question mark. buyNoQuestionMarkString and
/// buyProductPopUpDescriptionString have no such space, so the three are distinct values even where
/// their words overlap.
/// </summary>
public  static string buyString = ArabicUtilities.reshapeSentence("شراء؟ ");
public  static string buyNoQuestionMarkString = ArabicUtilities.reshapeSentence("شراء");
public  static string backString = ArabicUtilities.reshapeSentence("عودة");
public  static string yesString = ArabicUtilities.reshapeSentence("نعم");
/// <summary>
/// The spaces on both sides are part of the literal and are passed into reshapeSentence with the
/// word; trimming them would change the stored value.
/// </summary>
public  static string cancelString = ArabicUtilities.reshapeSentence(" لا ");
public  static string nearestRoomString= ArabicUtilities.reshapeSentence("سيرفر عشوائي");
public  static string chooseRoomString= ArabicUtilities.reshapeSentence("آختار سيرفر");
/// <summary>
/// The trailing three periods are inside the literal, so they go through reshapeSentence together
/// with the words.
/// </summary>
public  static string pleaseWaitString = ArabicUtilities.reshapeSentence("الرجاء الانتظار...");


//PopUps
public  static string kickPopUpDescriptionString = ArabicUtilities.reshapeSentence("هل تريد طرد هذا اللاعب");
/// <summary>
/// The title literals keep padding spaces (two here, one or two in the following titles) as part of
/// their text; callers get the padded value.
/// </summary>
public  static string kickPopUpTitleString = ArabicUtilities.reshapeSentence("طرد  ");
public  static string expressFillPopUpTitleString = ArabicUtilities.reshapeSentence("مساعده  ");
public  static string fillTankPopUpTitleString = ArabicUtilities.reshapeSentence("المحطة  ");
public  static string fillTankPopUpDescriptionString = ArabicUtilities.reshapeSentence("هل تريد تعبئة البنزين؟");
public  static string buyCharClothesPopUpTitleString = ArabicUtilities.reshapeSentence("محل الملابس  ");
public  static string buyCarsPopUpTitleString = ArabicUtilities.reshapeSentence("محل السيارات ");
public  static string lockCarPopUpTitleString = ArabicUtilities.reshapeSentence("قفل السياره ");
/// <summary>
/// This value differs from buyString only by that field's trailing space; they are kept as separate
/// fields.
/// </summary>
public  static string buyProductPopUpDescriptionString = ArabicUtilities.reshapeSentence("شراء؟");
public  static string lockCarPopUpDescriptionString = ArabicUtilities.reshapeSentence("قفل السيارة ؟ ");
public  static string youNeedMoreString = ArabicUtilities.reshapeSentence("تحتاج الى");
/// <summary>
/// convertDiamondsToCoins, fromDiamondsAndGet and moreGoldString are separate fragments with spaces
/// at their edges. Each is reshaped on its own, so anything placed between them at run time, such
/// as an amount, is not part of any reshape call made here.
/// </summary>
public  static string convertDiamondsToCoins = ArabicUtilities.reshapeSentence("حول ");
public  static string fromDiamondsAndGet = ArabicUtilities.reshapeSentence(" الماس واحصل على ");
public  static string moreGoldString = ArabicUtilities.reshapeSentence("من الذهب");
/// <summary>
/// orString ends with a space, so whatever text follows it is already separated by one space.
/// </summary>
public  static string orString = ArabicUtilities.reshapeSentence("أو ");

public  static string youHaveEarnedString = ArabicUtilities.reshapeSentence("لقد حصلت على");
public  static string messageString = ArabicUtilities.reshapeSentence("رسالة ");
public  static string errorString = ArabicUtilities.reshapeSentence("خطأ، يرجى المحاولة مرة أخرى");
public  static string newVersionUpdateString = ArabicUtilities.reshapeSentence("يرجى تحديث هجوله اون لاين");
/// <summary>
/// Padded with one space on each side; the spaces stay in the reshaped result.
/// </summary>
public  static string newVersionUpdateButtonString = ArabicUtilities.reshapeSentence(" حدث ");

//chat
public  static string registrationTip = ArabicSupport.ArabicFixer.Fix(" * اسم المستخدم يجب ان يتكون من ١٢ خانة و يحتوي على حروف وارقام انجليزيه فقط");
/// <summary>
/// Unlike registrationTip just above, which is the only field passed through ArabicFixer.Fix, this
/// and every other Arabic field uses reshapeSentence.
/// </summary>
public  static string finalTouchesString = ArabicUtilities.reshapeSentence("وضع اللمسات الاخيره");
public  static string enterYourTextHereString = ArabicUtilities.reshapeSentence("اكتب رسالتك هنا...");




/// <summary>
/// joinedRoom and leftRoom are fragments padded with spaces at both ends. Any text placed around
/// them at run time gets no shaping from these initializers.
/// </summary>
public static  string joinedRoom = ArabicUtilities.reshapeSentence(" انضم للغرفة ");
public static  string leftRoom = ArabicUtilities.reshapeSentence(" غادر الغرفة ");



//inGAME
public  static string noConnectivityPopUpDescriptionString = ArabicUtilities.reshapeSentence("لايمكن الاتصال بالشبكه حاليا  ");
public  static string getMoreCoinsSceneTitleString = ArabicUtilities.reshapeSentence("المتجر");
/// <summary>
/// gameName keeps a trailing space inside its literal.
/// </summary>
public  static string gameName = ArabicUtilities.reshapeSentence("هجولة اون لاين ");
/// <summary>
/// versionString is padded on both sides, so a value appended next to it is already separated by a
/// space.
/// </summary>
public  static string versionString = ArabicUtilities.reshapeSentence(" نسخة ");
public  static string settingString = ArabicUtilities.reshapeSentence("الاعدادات");
public  static string changeHandlingString = ArabicUtilities.reshapeSentence("الوزنيه");
public  static string cameraString = ArabicUtilities.reshapeSentence("الكاميرا");
public  static string mainPageString = ArabicUtilities.reshapeSentence("الصفحه الرئيسيه");
/// <summary>
/// frontString and rearString form a pair of option labels; each is reshaped independently.
/// </summary>
public  static string frontString = ArabicUtilities.reshapeSentence("آمامي");
public  static string rearString = ArabicUtilities.reshapeSentence("خلفي");
public  static string distanceString = ArabicUtilities.reshapeSentence("البعد");
public  static string heightString = ArabicUtilities.reshapeSentence("الارتفاع");
/// <summary>
/// lowString through veryHighString are four level labels declared in ascending order. Being named
/// fields, they are chosen by name, not by declaration order.
/// </summary>
public  static string lowString = ArabicUtilities.reshapeSentence("منخفض");
public  static string mediumString = ArabicUtilities.reshapeSentence("متوسط");
public  static string highString = ArabicUtilities.reshapeSentence("عالي");
public  static string veryHighString = ArabicUtilities.reshapeSentence("عالي جدا");
/// <summary>
/// workingString and notWorkingString are a two-state pair of status labels.
/// </summary>
public  static string workingString = ArabicUtilities.reshapeSentence("يعمل");
public  static string notWorkingString = ArabicUtilities.reshapeSentence("لا يعمل");


/// <summary>
/// The settings labels are independent fields; settingShadowQualityString keeps a leading space in
/// its literal.
/// </summary>
public  static string settingAdjustQuality = ArabicUtilities.reshapeSentence("الجودة");
public  static string settingPictureQualityString = ArabicUtilities.reshapeSentence("جودة الصوره");
public  static string settingShadowQualityString = ArabicUtilities.reshapeSentence(" الظل");
public  static string settingMotionBlur = ArabicUtilities.reshapeSentence("تأثير السرعه");

//Repes
public  static string cheering = ArabicUtilities.reshapeSentence("كفوووووووو");
/// <summary>
/// The literal contains tatweel (kashida) characters between letters. They are passed to
/// reshapeSentence as written along with the letters.
/// </summary>
public  static string cheeringOne = ArabicUtilities.reshapeSentence("صـح عـلـيـك");
/// <summary>
/// This literal also uses tatweel characters and has a space after its first letter; both are kept.
/// </summary>
public  static string encourgnment = ArabicUtilities.reshapeSentence("أ نـطـل");

/// <summary>
/// The literal ends with a tatweel character followed by a space, both part of the stored value.
/// </summary>
public  static string nameOfthisRoom= ArabicUtilities.reshapeSentence("أسم الغرفة ـ ");
/// <summary>
/// repsLeftPartOne and repsLeftPartTwo are reshaped separately, so a count inserted between them at
/// run time is outside both calls.
/// </summary>
public static string repsLeftPartOne = ArabicUtilities.reshapeSentence("عدد التعزيزات المتبقيه لك اليوم هو");
public static string repsLeftPartTwo = ArabicUtilities.reshapeSentence("تعزيزه");
public  static string repIncrementString = ArabicUtilities.reshapeSentence("عزز");

/// <summary>
/// banBtnString, exitString and the three list titles that follow are plain labels with no padding.
/// </summary>
public   static string banBtnString = ArabicUtilities.reshapeSentence("حظر");
public   static string exitString = ArabicUtilities.reshapeSentence("رجوع");
public   static string topDrift = ArabicUtilities.reshapeSentence("آفضل المهجولين");
public   static string topReps = ArabicUtilities.reshapeSentence("آشهر المهجولين");
public   static string currentPlayers = ArabicUtilities.reshapeSentence("المتواجدون حاليا");

//sceens
public   static string loadingString = ArabicUtilities.reshapeSentence("جاري التحميل");
/// <summary>
/// kickPlayerString and kickPlayerChatString share the same word. The chat variant is padded with
/// spaces on both sides, so the two are not equal strings.
/// </summary>
public   static string kickPlayerString = ArabicUtilities.reshapeSentence("طرد");           
public   static string kickPlayerChatString = ArabicUtilities.reshapeSentence(" طرد ");    
/// <summary>
/// youGotKickedBy is padded at both ends, so a name placed after it is already separated by a
/// space.
/// </summary>
public   static string youGotKickedBy = ArabicUtilities.reshapeSentence(" عفواً لقد تم طردك من قبل ");

public   static string listOfRoomsTitleText = ArabicUtilities.reshapeSentence("قائمة الغرف");
/// <summary>
/// Both of these messages are single literals, so each sentence, including its punctuation, is
/// shaped in one reshapeSentence call.
/// </summary>
public   static string emptyRoomListText = ArabicUtilities.reshapeSentence("لايوجد غرف حالياً .... الرجاء إنشاء غرفة جديدة");
public   static string serverIsFull = ArabicUtilities.reshapeSentence("السرفر ممتلئ حاليا الرجاء محاولة الاتصال مرة اخرى");
/// <summary>
/// joinButtonText has the same literal as enter further down. Each is reshaped in its own call and
/// can be changed without affecting the other.
/// </summary>
public   static string joinButtonText = ArabicUtilities.reshapeSentence("دخول");
public   static string createRoomLabelText = ArabicUtilities.reshapeSentence("غرفة جديدة");
public   static string nameLabelText = ArabicUtilities.reshapeSentence( "أسم الغرفة :");
/// <summary>
/// The literal mixes a Latin digit into Arabic text and starts with a space; the whole mixed string
/// goes through one reshapeSentence call.
/// </summary>
public   static string numOfPlayersInRoom= ArabicUtilities.reshapeSentence(" من3 الى");
public   static string numOfPlayersInRoomLabelText = ArabicUtilities.reshapeSentence("عدد اللاعبين");
public   static string connectionFailedLabelText = ArabicUtilities.reshapeSentence("فشل الاتصال");
public   static string tryAgainButtonText = ArabicUtilities.reshapeSentence("حاول مرة اخرى");

/// <summary>
/// connectingState and diseconnectedState are connection status labels; roomSearchDeafultString
/// follows them as a placeholder label.
/// </summary>
public static string connectingState = ArabicUtilities.reshapeSentence("جاري الاتصال");
public static string diseconnectedState = ArabicUtilities.reshapeSentence("انقطع الاتصال");
public static string roomSearchDeafultString = ArabicUtilities.reshapeSentence("ابحث عن غرفه هنا");


//products
public static string alking = ArabicUtilities.reshapeSentence("الكنق");
/// <summary>
/// The product category labels from here to feet are independent fields; none depends on another.
/// </summary>
public static string bottom = ArabicUtilities.reshapeSentence("سراويل");
public static string face = ArabicUtilities.reshapeSentence("على الوجه");
public static string fullBody = ArabicUtilities.reshapeSentence("الثياب");
public static string shoulder = ArabicUtilities.reshapeSentence("على الكتف");
public static string top = ArabicUtilities.reshapeSentence("فنايل");
public static string head = ArabicUtilities.reshapeSentence("على الراس");
public static string feet = ArabicUtilities.reshapeSentence("أحذية");

/// <summary>
/// jeans, serwal and serwalHalf are item-type labels; their colour or variant labels are declared
/// further down.
/// </summary>
public static string jeans = ArabicUtilities.reshapeSentence("جينز");
public static string serwal = ArabicUtilities.reshapeSentence("سروال طويل");
public static string serwalHalf = ArabicUtilities.reshapeSentence("سروال قصير");


/// <summary>
/// The four glasses fields are not declared in First/Second order. They are read by name, so
/// declaration order carries no meaning.
/// </summary>
public static string glassesFirstStyle = ArabicUtilities.reshapeSentence("نظارات طبية");
public static string sunglassesFirstStyle = ArabicUtilities.reshapeSentence("نظارات شمسية الشكل الاول");
public static string sunglassesSecondStyle = ArabicUtilities.reshapeSentence("نظارات شمسية الشكل الثاني");
public static string glassesSecondStyle = ArabicUtilities.reshapeSentence("نظارات شمسية الشكل الثالث");
/// <summary>
/// thob sits with the glasses fields but, like every field here, is read by name, so its position
/// has no effect.
/// </summary>
public static string thob = ArabicUtilities.reshapeSentence("ثوب");


/// <summary>
/// baseballHat and bintAlbakar begin the headwear labels that continue through shemagh.
/// </summary>
public static string baseballHat = ArabicUtilities.reshapeSentence("كاب");
public static string bintAlbakar= ArabicUtilities.reshapeSentence("تشخيصة بنت البكار");

public static string eagle = ArabicUtilities.reshapeSentence("تشخيصة الصقر");
public static string kobra = ArabicUtilities.reshapeSentence("تشخيصة الكوبرا");
public static string letma = ArabicUtilities.reshapeSentence("اللطمه");
public static string taqiah = ArabicUtilities.reshapeSentence("طاقية");
public static string shemagh = ArabicUtilities.reshapeSentence("شماغ");


/// <summary>
/// singlet and tshirt are the top-wear labels.
/// </summary>
public static string singlet = ArabicUtilities.reshapeSentence("فنيلة علاقي");
public static string tshirt = ArabicUtilities.reshapeSentence("فنيلة");





/// <summary>
/// sportShoes is the only footwear label in this group; zberiah and slippers at the end of the
/// class are further footwear-style labels.
/// </summary>
public static string sportShoes = ArabicUtilities.reshapeSentence("حذاءسبورت");

public static string bluejeans = ArabicUtilities.reshapeSentence("جينز ازرق");

public static string plainWhiteSerwal = ArabicUtilities.reshapeSentence("سروال طويل ابيض");

public static string plainWhiteSerwalHalf = ArabicUtilities.reshapeSentence("سروال قصير ابيض");

/// <summary>
/// plainBrownSunglassesFirstStyle and plainBrownSunglassesSecondStyle use identical literals. They
/// compare equal with ==, but each field is set separately.
/// </summary>
public static string plainBrownSunglassesFirstStyle = ArabicUtilities.reshapeSentence("لون اسود غامق");
public static string plainBrownSunglassesSecondStyle = ArabicUtilities.reshapeSentence("لون اسود غامق");
public static string plainRoundGlassesSecondStyle = ArabicUtilities.reshapeSentence("لون بني");
public static string plainRectangularGlassesFirstStyle = ArabicUtilities.reshapeSentence("نظارات طبية عاديه");
/// <summary>
/// plainWhiteThob is the default variant label for thob.
/// </summary>
public static string plainWhiteThob = ArabicUtilities.reshapeSentence("ابيض عادي");

/// <summary>
/// blackNyBaseballHat is a plain Latin literal, assigned without any reshape call.
/// </summary>
public static string blackNyBaseballHat ="NY" ;
/// <summary>
/// redBintAlbakar, redEagle, redKobra, redLetma and redShemagh all use the same literal and are
/// each reshaped in their own call. They are equal by value, but assigning one leaves the other
/// four unchanged.
/// </summary>
public static string redBintAlbakar= ArabicUtilities.reshapeSentence("شماغ احمر");
public static string redEagle= ArabicUtilities.reshapeSentence("شماغ احمر");
public static string redKobra = ArabicUtilities.reshapeSentence("شماغ احمر");
public static string redLetma = ArabicUtilities.reshapeSentence("شماغ احمر");
public static string plainWhiteTaqiah = ArabicUtilities.reshapeSentence("طاقيه بيضاء عاديه");
public static string redShemagh = ArabicUtilities.reshapeSentence("شماغ احمر");

/// <summary>
/// plainWhiteSinglet and plainWhiteTshirt share one literal in the same way.
/// </summary>
public static string plainWhiteSinglet = ArabicUtilities.reshapeSentence("لون ابيض عادي");
public static string plainWhiteTshirt = ArabicUtilities.reshapeSentence("لون ابيض عادي");












/// <summary>
/// The variant labels from here to hearts are independent fields, even where two share a literal.
/// </summary>
public static string midLightBlue = ArabicUtilities.reshapeSentence("أزرق فاتح");
public static string camoGreen = ArabicUtilities.reshapeSentence("جيشي أخضر");
public static string lightBlueSkyLike = ArabicUtilities.reshapeSentence("سماوي");
/// <summary>
/// blackJeans, blackStripes and the later black colour field use the same literal, as do
/// pinkBlackJeans and pink.
/// </summary>
public static string blackJeans = ArabicUtilities.reshapeSentence("أسود");
public static string darkBlack = ArabicUtilities.reshapeSentence("أسود غامق");
public static string zaity = ArabicUtilities.reshapeSentence("زيتي");
public static string darkBlue = ArabicUtilities.reshapeSentence("أزرق غامق");
public static string pinkBlackJeans = ArabicUtilities.reshapeSentence("وردي");
public static string terquaizeJeans = ArabicUtilities.reshapeSentence("تركوازي");
/// <summary>
/// greyAndBlackLeatherWithPockets has a stray space before its semicolon, which has no effect on
/// the value.
/// </summary>
public static string greyAndBlackLeatherWithPockets = ArabicUtilities.reshapeSentence("جلد أسود") ;
public static string hagwallahTellenoYellow = ArabicUtilities.reshapeSentence("هجوله");
public static string militaryBrownAndGreen = ArabicUtilities.reshapeSentence("جيشي بنى وأخضر");
public static string militaryBlue = ArabicUtilities.reshapeSentence("جيشي أزرق");
public static string simpleYellowPants = ArabicUtilities.reshapeSentence("بيج");
public static string zebraPinkBlue = ArabicUtilities.reshapeSentence("وردي وأزرق");
public static string blackStripes = ArabicUtilities.reshapeSentence("أسود");
public static string hearts = ArabicUtilities.reshapeSentence("قلوب");



/// <summary>
/// The club and pattern labels through blackScarf are single reshaped literals with no shared
/// state.
/// </summary>
public static string alnassr = ArabicUtilities.reshapeSentence("النصر");
public static string itihad = ArabicUtilities.reshapeSentence("الاتحاد");
public static string chelsea = ArabicUtilities.reshapeSentence("تشيلسي");
public static string alain = ArabicUtilities.reshapeSentence("العين");
public static string alhilal = ArabicUtilities.reshapeSentence("الهلال");
public static string alahliKsa = ArabicUtilities.reshapeSentence("الاهلي السعودي");
public static string barca = ArabicUtilities.reshapeSentence("برشلونة");
public static string realMadrid = ArabicUtilities.reshapeSentence("ريال مدريد");
public static string mcUnited = ArabicUtilities.reshapeSentence("مانشستر يونايتد");
public static string juventus = ArabicUtilities.reshapeSentence("يوفنتوس");
public static string acMilan = ArabicUtilities.reshapeSentence("إيه سي ميلان");
public static string interMilan = ArabicUtilities.reshapeSentence("إنتر ميلان");
public static string qutrah = ArabicUtilities.reshapeSentence("غتره");
public static string greenAndWhite = ArabicUtilities.reshapeSentence("أخضر وأبيض");
public static string yellowAndBlue = ArabicUtilities.reshapeSentence("أصفر و ازرق");
public static string blueAndWhite = ArabicUtilities.reshapeSentence("أزرق وأبيض");
public static string yellowAndBlack = ArabicUtilities.reshapeSentence("أصفر وأسود");
public static string blackAndOrange = ArabicUtilities.reshapeSentence("أسود وبرتقالي");
public static string blackScarf = ArabicUtilities.reshapeSentence("شال أسود");

/// <summary>
/// golden, silver and holes are finish labels, each reshaped independently.
/// </summary>
public static string golden = ArabicUtilities.reshapeSentence("مذهبة");
public static string silver = ArabicUtilities.reshapeSentence("فضة");
public static string holes = ArabicUtilities.reshapeSentence("مشخله");



public static string ahliEmarty = ArabicUtilities.reshapeSentence("الاهلي الاماراتي");


/// <summary>
/// The face and design labels from here to unamusedFace are independent reshaped literals.
/// </summary>
public static string halaBelEal = ArabicUtilities.reshapeSentence("هلا بالعيال");
public static string joyFace = ArabicUtilities.reshapeSentence("وجه مضحك");
public static string winkFace = ArabicUtilities.reshapeSentence("وجه غمزة");
public static string jockerFace = ArabicUtilities.reshapeSentence("الجوكر");
public static string alqadisiahKuwait = ArabicUtilities.reshapeSentence("القادسية الكويتي");
public static string mustacheAndTarboosh = ArabicUtilities.reshapeSentence("شنب وطربوش");
public static string camryDriftSideways = ArabicUtilities.reshapeSentence("الكامري نطلها بيبان");
public static string kingCat = ArabicUtilities.reshapeSentence("مايلو الكنق");
public static string bayernMunich = ArabicUtilities.reshapeSentence("بايرن ميونيخ");
public static string angryFace = ArabicUtilities.reshapeSentence("وجه غاضب");
public static string peace = ArabicUtilities.reshapeSentence("بيس");
public static string trollFace = ArabicUtilities.reshapeSentence("ترول فيس");
public static string mirindaCitrus = ArabicUtilities.reshapeSentence("حمضيات");
public static string alsaddQatary = ArabicUtilities.reshapeSentence("السد القطري");
public static string unamusedFace = ArabicUtilities.reshapeSentence("وجه مستاء");



/// <summary>
/// car is the Arabic category label; the brand and model fields after it are stored without
/// reshaping.
/// </summary>
public static string car = ArabicUtilities.reshapeSentence("سيارات");

/// <summary>
/// These brand and model names are plain Latin literals. They are assigned as they are, with no
/// call into ArabicSupport.
/// </summary>
public static string toyota ="Toyota";
public static string ford  ="Ford";
public static string nissan ="Nissan";
public static string honda ="Honda";
public static string camry ="Camry";
public static string hilux ="Hilux";
public static string mustang ="Mustang";
public static string patrol ="Patrol";
public static string accord ="Accord";


/// <summary>
/// The model fields carry numeric suffixes in their names. Their values are plain literals, some
/// matching the shorter fields above.
/// </summary>
public static string toyotaCamry2008_1 ="Camry";
/// <summary>
/// This literal has a leading space, so it does not equal the hilux field's value even though the
/// word is the same.
/// </summary>
public static string toyotaHilux1990_2 =" Hilux"; 
public static string fordMustangShelby2013GT500_3 ="Mustang"; 
public static string nissanPatrolModified2008_4 ="Patrol"; 
public static string hondaAccord2004_5 ="Accord"; 
public static string chevroletCamaroZL12014_6 ="Camaro ZL1"; 
public static string toyotaShas2008_7 ="Toyota Shas"; 
public static string holdenGts2010_8 ="GTS"; 
public static string toyotaJ71Kabsula2013_9 ="Kabsula J71"; 
public static string bmwM42014_10 ="M4"; 
public static string chevroletCorvette2014_11 ="Corvette C7"; 
public static string dodgeChallenger2010_12 ="Challenger"; 
public static string fordMustangRTR2016_13 ="Mustang RTR"; 
/// <summary>
/// The literal mixes Latin and Japanese characters and is stored raw, with no reshaping.
/// </summary>
public static string gt862013_14 ="GT86 ハチロク"; 
public static string lexusLx5702016_15 ="LX 570"; 


/// <summary>
/// carParts, wheels, color, tent and writing are the workshop category labels.
/// </summary>
public static string carParts = ArabicUtilities.reshapeSentence("الورشة");
public static string wheels = ArabicUtilities.reshapeSentence("جنوط");
public static string color = ArabicUtilities.reshapeSentence("الوان");
public static string tent = ArabicUtilities.reshapeSentence("تضليل");
public static string writing = ArabicUtilities.reshapeSentence("كتابات");


/// <summary>
/// The colour labels are single-word literals; several repeat literals already used by clothing
/// variant fields.
/// </summary>
public static string red = ArabicUtilities.reshapeSentence("أحمر");
public static string black = ArabicUtilities.reshapeSentence("أسود");
public static string white = ArabicUtilities.reshapeSentence("ابيض");
public static string grey = ArabicUtilities.reshapeSentence("رمادي");
public static string green = ArabicUtilities.reshapeSentence("أخضر");
public static string blue = ArabicUtilities.reshapeSentence("أزرق");
public static string yellow = ArabicUtilities.reshapeSentence("أصفر");
public static string orange = ArabicUtilities.reshapeSentence("برتقالي");
public static string purple = ArabicUtilities.reshapeSentence("بنفسجي");
public static string pink = ArabicUtilities.reshapeSentence("وردي");
public static string brown = ArabicUtilities.reshapeSentence("بنى");

/// <summary>
/// windowTent is the tint option label, separate from the tent category label above.
/// </summary>
public static string windowTent = ArabicUtilities.reshapeSentence("تضليل قزاز");

/// <summary>
/// rim1 through rim6 hold one label per rim index, declared in the same order as their numbers.
/// </summary>
public static string rim1 = ArabicUtilities.reshapeSentence("الشكل الاول");
public static string rim2 = ArabicUtilities.reshapeSentence("الشكل الثاني");
public static string rim3 = ArabicUtilities.reshapeSentence("الشكل الثالث");
public static string rim4 = ArabicUtilities.reshapeSentence("الشكل الرابع");
public static string rim5 = ArabicUtilities.reshapeSentence("الشكل الخامس");
public static string rim6 = ArabicUtilities.reshapeSentence("الشكل السادس");
/// <summary>
/// rearWindowWriting is the placement label for the writing category.
/// </summary>
public static string rearWindowWriting = ArabicUtilities.reshapeSentence("القزاز الخلفي");

public static string login = ArabicUtilities.reshapeSentence("تسجيل الدخول");
public static string username = ArabicUtilities.reshapeSentence("أسم المستخدم");
public static string inputUsernameHere = ArabicUtilities.reshapeSentence("أدخل اسم المستخدم هنا");
/// <summary>
/// usernameTipBottom says much the same as registrationTip, but without the asterisk or digits, and
/// it uses reshapeSentence rather than ArabicFixer.Fix.
/// </summary>
public static string usernameTipBottom = ArabicUtilities.reshapeSentence("أسم المستخدم يجب ان يتكون من حروف وارقام انجليزيه فقط");

public static string enter = ArabicUtilities.reshapeSentence("دخول");
/// <summary>
/// usernameUnavailable contains two sentences in one literal, shaped in a single call.
/// </summary>
public static string usernameUnavailable = ArabicUtilities.reshapeSentence("ألاسم غير متاح. أختر اسم أخر");


/// <summary>
/// infoCenter and legend are independent labels.
/// </summary>
public static string infoCenter = ArabicUtilities.reshapeSentence("مركز المعلومات");
public static string legend = ArabicUtilities.reshapeSentence("مفاتيح الخريطه");

/// <summary>
/// youMustExitCarToEnterShop and the two car-state messages after it are single literals, each
/// shaped in one call.
/// </summary>
public static string youMustExitCarToEnterShop = ArabicUtilities.reshapeSentence("لازم تطلع من السياره اذا تبي تدخل المحل");
public static string carIsLocked = ArabicUtilities.reshapeSentence("السياره مقفله");
public static string seatOccupied = ArabicUtilities.reshapeSentence("المقعد مشغول");
/// <summary>
/// expressFillDescriptionLineOne and LineTwo are reshaped separately, one call per line.
/// </summary>
public static string expressFillDescriptionLineOne = ArabicUtilities.reshapeSentence("هل تريد تعبئة البنزين عن طريق المساعده ؟");
public static string expressFillDescriptionLineTwo = ArabicUtilities.reshapeSentence("التعبئه عن طريق المحطه ارخص!");

/// <summary>
/// carOwnerLeftRoom and carOwnerWentToCarShop are separate messages with no shared text.
/// </summary>
public static string carOwnerLeftRoom = ArabicUtilities.reshapeSentence("صاحب السياره طلع من الغرفه");
public static string carOwnerWentToCarShop = ArabicUtilities.reshapeSentence("صاحب السياره دخل محل السيارات");


/// <summary>
/// jailbrokenDevicesWarningLine1 and Line2 are reshaped separately; Line2 keeps a trailing space in
/// its literal.
/// </summary>
public static string jailbrokenDevicesWarningLine1 = ArabicUtilities.reshapeSentence("شكل جهازك فيه جيلبريك");
public static string jailbrokenDevicesWarningLine2 = ArabicUtilities.reshapeSentence("بعض ميزات اللعبه يمكن ماتشتغل ");

/// <summary>
/// warning is a standalone title label.
/// </summary>
public static string warning = ArabicUtilities.reshapeSentence("تحذير");

/// <summary>
/// zberiah and slippers are the last fields; like the rest, they are set when the type is
/// initialized.
/// </summary>
public static string zberiah = ArabicUtilities.reshapeSentence("زبيريه");
public static string slippers = ArabicUtilities.reshapeSentence("شباشب");

}
