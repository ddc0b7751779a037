/// <summary>
/// Holds string keys for quest conditions, with one nested struct per quest exposing the names that
/// quest checks or sets. Every member is a public static readonly string, so callers reach a key as
/// QuestConditions.StructName.FieldName without creating an instance, and the structs act only as
/// named scopes. Struct names carry a two-letter prefix and a digit from 1 to 5, and several
/// strings repeat under different structs, so a value alone doesn't always tell which quest it
/// belongs to. Because the fields are readonly rather than const, they can't serve as switch case
/// labels or attribute arguments.
/// </summary>
public class QuestConditions {

    /// <summary>
    /// Seven keys; each value is its field name lowercased, e.g. IntroMadameQ becomes
    /// "intromadameq". Many structs below follow the same rule but not all of them, so refer to the
    /// field rather than retyping the string from the name. Code that compares these keys with ==
    /// gets ordinal, case-sensitive matching.
    /// </summary>
    public struct DA1_ExploreLornevel {
        /// <summary>
        /// The value keeps the digit characters exactly as they appear in the field name; a string
        /// typed with letters in their place is a different key under ordinary string equality.
        /// </summary>
        public static readonly string IntroSp0rn0s = "introsp0rn0s";
        public static readonly string IntroMadameQ = "intromadameq";
        public static readonly string IntroTelepolser = "introtelepolser";
        public static readonly string IntroMonocle = "intromonocle";
        public static readonly string IntroKosmon = "introkosmon";
        public static readonly string IntroOculientje = "introoculientje";
        public static readonly string AboutKwetons = "aboutkwetons";
    }

    /// <summary>
    /// A one-based numbered set of three: "pie1" through "pie3". A key built as "pie" + i matches
    /// these fields only for i = 1, 2 and 3, while some sets further down start at 0 instead.
    /// </summary>
    public struct DA1_FeedMonkeys {
        public static readonly string Pie1 = "pie1";
        public static readonly string Pie2 = "pie2";
        public static readonly string Pie3 = "pie3";
    }

    /// <summary>
    /// "returnedbinoculars" is also the value of DA5_ReturnBinocularsToQ.ReturnedBinoculars. Given
    /// only the string, the two are indistinguishable; the struct path used in code is the only
    /// thing that separates them.
    /// </summary>
    public struct DA1_ReturnBinoculars {
        public static readonly string ReturnedBinoculars = "returnedbinoculars";
    }

    /// <summary>
    /// Single-field structs like this one expose one key, here "foundrecipe". Most of them use a
    /// past-tense verb followed by an object, the same shape as their field name.
    /// </summary>
    public struct DA1_FindMonkeyRecipe {
        public static readonly string FoundRecipe = "foundrecipe";
    }


    /// <summary>
    /// Two keys, one per ingredient. They are separate from DA3_FetchIngredients, whose "apple",
    /// "garlic" and other values share no string with these.
    /// </summary>
    public struct DA1_FindIngredients {
        public static readonly string GotBanana = "gotbanana";
        public static readonly string GotAlmond = "gotalmond";
    }

    /// <summary>
    /// Holds the single key "foundflashlight". The field name lowercased gives the value exactly.
    /// </summary>
    public struct DA1_FindFlashlight {
        public static readonly string FoundFlashlight = "foundflashlight";
    }

    /// <summary>
    /// Same pattern: ChargedBatteries lowercased is "chargedbatteries".
    /// </summary>
    public struct DA1_ChargeBatteries {
        public static readonly string ChargedBatteries = "chargedbatteries";
    }

    /// <summary>
    /// The value "gotmonkeypie" is distinct from the three "pieN" keys in DA1_FeedMonkeys, so a
    /// prefix test for "pie" doesn't match it.
    /// </summary>
    public struct DA1_MakeMonkeyPie {
        public static readonly string GotMonkeyPie = "gotmonkeypie";
    }

    public struct DA1_FreeMonocle {
        public static readonly string FreedMonocle = "freedmonocle";
    }

    public struct DA1_UnlockPiegame {
        public static readonly string UnlockedPiegame = "unlockedpiegame";
    }

    /// <summary>
    /// The value "repayedhap" matches its field name lowercased, letter for letter, so it must be
    /// written that way wherever the raw string is used.
    /// </summary>
    public struct DA1_RepayHap {
        public static readonly string RepayedHap = "repayedhap";
    }

    /// <summary>
    /// A one-based set of four, "part1" to "part4". Because these values are short and generic, a
    /// check on "part1" alone can't say which struct it came from.
    /// </summary>
    public struct DA1_FindMonkeyPicture {
        public static readonly string Part1 = "part1";
        public static readonly string Part2 = "part2";
        public static readonly string Part3 = "part3";
        public static readonly string Part4 = "part4";
    }

    /// <summary>
    /// Three DA2 ring keys follow, all distinct: "deliveredring" here, "foundring" in
    /// DA2_FindGorillaRing and "gotsnakering" in DA2_SleepingSnakeRing. DA2_OtherDragonGifts adds a
    /// fourth, plain "ring".
    /// </summary>
    public struct DA2_FetchGorillaRing {
        public static readonly string DeliveredRing = "deliveredring";
    }

    public struct DA2_FindGorillaRing {
        public static readonly string FoundRing = "foundring";
    }

    /// <summary>
    /// The field is named GotRing, but its value "gotsnakering" includes a word the name leaves
    /// out. Retyping the key from the field name would therefore give "gotring", which matches
    /// nothing in this class.
    /// </summary>
    public struct DA2_SleepingSnakeRing {
        public static readonly string GotRing = "gotsnakering";
    }

    /// <summary>
    /// "gavepresent" here and "boughtpresent" in DA2_UniqueDragonGift are distinct keys, so the
    /// buying and giving steps can be told apart by value.
    /// </summary>
    public struct DA2_DragonGift {

        public static readonly string GavePresent = "gavepresent";
    }


    public struct DA2_UniqueDragonGift {

        public static readonly string BoughtPresent = "boughtpresent";
    }

    /// <summary>
    /// Eleven gift keys, one per gift. "bear" and "horse" also appear as values in
    /// PA4_DistributeWaterBags, so the plain string doesn't show which of the two quests set them.
    /// </summary>
    public struct DA2_OtherDragonGifts {
        public static readonly string Bear = "bear";
        public static readonly string Soother = "soother";
        public static readonly string Bathgame = "bathgame";
        /// <summary>
        /// "ring" is distinct from "foundring", "deliveredring" and "gotsnakering" in the other DA2
        /// ring structs; only an exact comparison keeps them apart, since each of those contains
        /// "ring" as a substring.
        /// </summary>
        public static readonly string Ring = "ring";
        public static readonly string Thermometer = "thermometer";
        public static readonly string Bathrobe = "bathrobe";
        public static readonly string Horse = "horse";
        public static readonly string Shaker = "shaker";
        public static readonly string Sandpit = "sandpit";
        public static readonly string Nightlight = "nightlight";
        public static readonly string Ointment = "ointment";
    }


    /// <summary>
    /// Single key "madefire". DA2_FetchFireStones holds "gotstones", a separate key.
    /// </summary>
    public struct DA2_MakeFire {

        public static readonly string MadeFire = "madefire";
    }


    public struct DA2_FetchFireStones {
        public static readonly string GotStones = "gotstones";
    }

    /// <summary>
    /// Finding and freeing use two separate structs with the keys "foundhippo" and "freedhippo".
    /// </summary>
    public struct DA2_FindHippopotamus {
        public static readonly string FoundHippo = "foundhippo";
    }


    public struct DA2_FreeHippopotamus {
        public static readonly string FreedHippo = "freedhippo";
    }

    /// <summary>
    /// A one-based set of four: "sprocket1" to "sprocket4". The field suffix and the value suffix
    /// are the same digit.
    /// </summary>
    public struct DA2_FindSprocket {
        public static readonly string Sprocket1 = "sprocket1";
        public static readonly string Sprocket2 = "sprocket2";
        public static readonly string Sprocket3 = "sprocket3";
        public static readonly string Sprocket4 = "sprocket4";
    }


    /// <summary>
    /// First DA3 struct; its single key is "fetchedrecipes".
    /// </summary>
    public struct DA3_FetchRecipes {
        public static readonly string FetchedRecipes = "fetchedrecipes";
    }

    /// <summary>
    /// The name puts an extra underscore between the letters and the digit, unlike every other
    /// struct here, so code must spell it exactly as DA_3_FetchInstruments. It holds eight
    /// instrument keys, each the field name lowercased.
    /// </summary>
    public struct DA_3_FetchInstruments {
        public static readonly string Tuba = "tuba";
        public static readonly string Triangle = "triangle";
        public static readonly string Panflute = "panflute";
        public static readonly string Klarinet = "klarinet";
        public static readonly string Ghaita = "ghaita";
        public static readonly string Didgeridoo = "didgeridoo";
        public static readonly string Contrabass = "contrabass";
        public static readonly string Bagpipe = "bagpipe";
    }

    /// <summary>
    /// Three distinct music-box keys exist in this class: "deliveredmusicbox" here, "musicbox" in
    /// QA3_NurseDragon and "foundmusicbox" in AA1_FindMusicBox. A substring test for "musicbox"
    /// would match all three.
    /// </summary>
    public struct DA3_MusicBox {
        public static readonly string DeliveredBox = "deliveredmusicbox";
    }

    /// <summary>
    /// Single key "gambledpanda".
    /// </summary>
    public struct DA3_PandaGamble {

        public static readonly string GambledPanda = "gambledpanda";
    }

    /// <summary>
    /// "gavepurplepaint" is separate from DA3_MakeRainbowPaint's "maderainbowpaint" and
    /// DA3_PaintPeacock's "paintedpeacock".
    /// </summary>
    public struct DA3_PurplePaint {
        public static readonly string GavePurplePaint = "gavepurplepaint";
    }

    public struct DA3_PaintPeacock {
        public static readonly string PaintedPeacock = "paintedpeacock";
    }

    /// <summary>
    /// Single key "becamemarblechamp".
    /// </summary>
    public struct DA3_MarbleChamp {
        public static readonly string BecameMarbleChamp = "becamemarblechamp";
    }


    public struct DA3_PurpleOracle {
        public static readonly string GotPurpleOracle = "gotpurpleoracle";
    }

    /// <summary>
    /// Single key "madegiftpaper".
    /// </summary>
    public struct DA3_GiftPaper {
        public static readonly string MadeGiftPaper = "madegiftpaper";
    }

    public struct DA3_MakeRainbowPaint {
        public static readonly string MadeRainbowPaint = "maderainbowpaint";
    }

    /// <summary>
    /// Five ingredient keys, one per ingredient. "apple" is not equal to
    /// VA2_CollectAppleSauceIngredients' "apple1" to "apple4", although it is a prefix of each, so
    /// StartsWith("apple") matches all five.
    /// </summary>
    public struct DA3_FetchIngredients {
        public static readonly string Garlic = "garlic";
        public static readonly string Apple = "apple";
        public static readonly string Dragonslime = "dragonslime";
        public static readonly string Firepepper = "firepepper";
        public static readonly string Magicball = "magicball";
    }

    /// <summary>
    /// Twelve keys, one per animal. "mouse" and "lion" are also values in PA4_DistributeWaterBags,
    /// and "icebear" is a substring of "movedIcebear" only when case is ignored.
    /// </summary>
    public struct DA4_BirthGift {
        public static readonly string Parrot = "parrot";
        public static readonly string Memo = "memo";
        public static readonly string Mouse = "mouse";
        public static readonly string Lama = "lama";
        public static readonly string Anteater = "anteater";
        public static readonly string Owl = "owl";
        public static readonly string Camel = "camel";
        public static readonly string Lion = "lion";
        public static readonly string Condor = "condor";
        public static readonly string Pinguin = "pinguin";
        public static readonly string Icebear = "icebear";
        public static readonly string Leopard = "leopard";
    }


    /// <summary>
    /// This and every DA4 struct after it, except DA4_FlowersForBees, keep inner capitals in the
    /// value, e.g. "helpedMouses". Ordinal comparison treats "helpedmouses" as a different key, so
    /// these must be matched exactly as written.
    /// </summary>
    public struct DA4_HelpWithMouses {
        public static readonly string HelpedMouses = "helpedMouses";
    }

    /// <summary>
    /// Value "gaveVanille", with a capital V.
    /// </summary>
    public struct DA4_VanilleForMouses {

        public static readonly string GaveVanille = "gaveVanille";
    }

    /// <summary>
    /// Value "paintedKing", with a capital K.
    /// </summary>
    public struct DA4_PurpleKing {

        public static readonly string PaintedKing = "paintedKing";
    }

    /// <summary>
    /// Value "restoredLeopardZone", with two inner capitals. DA4_BirthGift.Leopard is the lowercase
    /// "leopard" and shares no value with it.
    /// </summary>
    public struct DA4_RestoreLeopardZone {

        public static readonly string RestoredLeopardZone = "restoredLeopardZone";
    }

    /// <summary>
    /// Value "cantSeeMemo". DA4_BirthGift.Memo and DA4_MemoMysteryStone use different strings.
    /// </summary>
    public struct DA4_MemoCamouflage {

        public static readonly string CantSeeMemo = "cantSeeMemo";
    }

    /// <summary>
    /// Value "fetchedMiniscope".
    /// </summary>
    public struct DA4_FetchMiniscope {

        public static readonly string FetchedMiniscope = "fetchedMiniscope";
    }

    /// <summary>
    /// "movedIcebear" here and "gaveHoney" in DA4_HoneyForIcebear are separate keys for the same
    /// animal.
    /// </summary>
    public struct DA4_MoveIcebear {

        public static readonly string MovedIcebear = "movedIcebear";
    }


    public struct DA4_HoneyForIcebear {

        public static readonly string GaveHoney = "gaveHoney";
    }

    /// <summary>
    /// A one-based set of three whose values read "flowertype1" to "flowertype3", longer than the
    /// field names. They don't match QA4_CollectFlowersClea's "f1" and the rest, and unlike the
    /// other DA4 keys they are all lowercase.
    /// </summary>
    public struct DA4_FlowersForBees {
        public static readonly string Flower1 = "flowertype1";
        public static readonly string Flower2 = "flowertype2";
        public static readonly string Flower3 = "flowertype3";
    }

    /// <summary>
    /// Value "paintedIceBrown", with two inner capitals.
    /// </summary>
    public struct DA4_IceBrown {
        public static readonly string PaintedIceBrown = "paintedIceBrown";
    }


    /// <summary>
    /// Value "movedStone".
    /// </summary>
    public struct DA4_MemoMysteryStone {
        public static readonly string MovedStone = "movedStone";
    }

    /// <summary>
    /// Value "hidedMouses". It differs from DA4_HelpWithMouses' "helpedMouses" in its verb only, so
    /// the two must not be swapped.
    /// </summary>
    public struct DA4_MouseFreeRoad {

        public static readonly string HidedMouses = "hidedMouses";
    }


    /// <summary>
    /// The three DA5 entrance structs each hold one key, named after a colour: "openedredentrance",
    /// "openedpurpleentrance" and "openedblueentrance". All are distinct.
    /// </summary>
    public struct DA5_OpenRedEntrance {
        public static readonly string OpenedRedEntrance = "openedredentrance";
    }


    public struct DA5_OpenPurpleEntrance {
        public static readonly string OpenedPurpleEntrance = "openedpurpleentrance";
    }

    public struct DA5_OpenBlueEntrance {
        public static readonly string OpenedBlueEntrance = "openedblueentrance";
    }

    /// <summary>
    /// "foundpin" is also the value of QA4_FindSecondPinnenpin.Foundpin, even though the field
    /// names differ in case.
    /// </summary>
    public struct DA5_FindPIN {
        public static readonly string FoundPin = "foundpin";
    }


    /// <summary>
    /// Single key "droveawaypenguins". Reach it through the struct name exactly as it stands.
    /// </summary>
    public struct DA5_DriveAwayPneguins {
        public static readonly string DroveAwayPenguins = "droveawaypenguins";
    }

    /// <summary>
    /// Single key "finishedwaterslide".
    /// </summary>
    public struct DA5_FinishWaterSlide {
        public static readonly string FinishedWaterSlide = "finishedwaterslide";
    }


    /// <summary>
    /// Same value as DA1_ReturnBinoculars.ReturnedBinoculars; both structs also use the same field
    /// name, so only the enclosing struct tells them apart.
    /// </summary>
    public struct DA5_ReturnBinocularsToQ {
        public static readonly string ReturnedBinoculars = "returnedbinoculars";
    }

    /// <summary>
    /// First BA1 struct. From here on, values are lowercase again.
    /// </summary>
    public struct BA1_GetThroatPills {
        public static readonly string DeliveredPills = "deliveredpills";
    }

    /// <summary>
    /// "deliveredpie" is distinct from QA1_MakePieHap's "gavepie" and AA4_CatchThiefs' "gotpie".
    /// </summary>
    public struct BA1_MakeCandyPie {
        public static readonly string DeliveredPie = "deliveredpie";
    }

    public struct BA1_WakeEsmeralda {
        public static readonly string WokeEsmeralda = "wokeesmeralda";
    }

    /// <summary>
    /// Single key "deliveredalarmclock".
    /// </summary>
    public struct BA1_FindAlarmClock {
        public static readonly string DeliveredAlarmClock = "deliveredalarmclock";
    }

    /// <summary>
    /// Single key "gotdream".
    /// </summary>
    public struct BA1_SearchDreamTomte {
        public static readonly string GotDream = "gotdream";
    }


    /// <summary>
    /// "gotmagentamushroom" here, "returnedmushrooms" in BA1_ReturnMushroom and
    /// "pickedmagentamushroom" in BA2_PickMagentaMushroom are three separate keys.
    /// </summary>
    public struct BA1_GetMagentaMushroom {
        public static readonly string GotMagentaMushroom = "gotmagentamushroom";
    }

    /// <summary>
    /// Single key "repairedbeehive".
    /// </summary>
    public struct BA1_RepairBeehive {
        public static readonly string RepairedBeehive = "repairedbeehive";
    }

    public struct BA1_ReturnMushroom {
        public static readonly string ReturnedMushrooms = "returnedmushrooms";
    }

    /// <summary>
    /// The value "deliveredcure" doesn't come from the field name CuredSpeurneus, so a string built
    /// from the name would not match.
    /// </summary>
    public struct BA1_CureSpeurneus {
        public static readonly string CuredSpeurneus = "deliveredcure";
    }


    /// <summary>
    /// Single key "filledhoneyjacuzzi". VA3_RefillJacuzzi's "refilledjacuzzi" is a separate key.
    /// </summary>
    public struct BA1_FillHoneyjacuzzi {
        public static readonly string FilledHoneyjacuzzi = "filledhoneyjacuzzi";
    }

    public struct BA2_PickMagentaMushroom {
        public static readonly string PickedMagentaMushroom = "pickedmagentamushroom";
    }

    /// <summary>
    /// Single key "madesweetlongcocktail".
    /// </summary>
    public struct BA2_MakeSweetLongCocktail {
        public static readonly string MadeSweetLongCocktail = "madesweetlongcocktail";
    }

    /// <summary>
    /// Ten keys, one per name, each the field name lowercased.
    /// </summary>
    public struct BA2_FindBackElfSisters {
        public static readonly string Junia = "junia";
        public static readonly string Lillibith = "lillibith";
        public static readonly string Nilou = "nilou";
        /// <summary>
        /// This is the only value here with a non-ASCII character. Ordinal equality compares UTF-16
        /// code units, so an "ë" written as "e" plus a combining mark doesn't equal the single
        /// precomposed character, even though both look the same on screen.
        /// </summary>
        public static readonly string Zoë = "zoë";
        public static readonly string Milly = "milly";
        public static readonly string Sofia = "sofia";
        public static readonly string Floortje = "floortje";
        public static readonly string Lotta = "lotta";
        public static readonly string Olivia = "olivia";
        public static readonly string Melopee = "melopee";
    }

    /// <summary>
    /// Single key "foundsilverparticles".
    /// </summary>
    public struct BA2_FindSilverParticles {
        public static readonly string FoundSilverParticles = "foundsilverparticles";
    }

    /// <summary>
    /// Single key "madeunicornvisible".
    /// </summary>
    public struct BA2_MakeUnicornVisible {
        public static readonly string MadeUnicornVisible = "madeunicornvisible";
    }

    /// <summary>
    /// Thirteen one-based keys, "clover1" to "clover13". Because "clover1" is a prefix of
    /// "clover10" through "clover13", a StartsWith("clover1") test matches five keys, while exact
    /// equality matches one.
    /// </summary>
    public struct BA2_CollectFourLeafClover {
        public static readonly string Clover1 = "clover1";
        public static readonly string Clover2 = "clover2";
        public static readonly string Clover3 = "clover3";
        public static readonly string Clover4 = "clover4";
        public static readonly string Clover5 = "clover5";
        public static readonly string Clover6 = "clover6";
        public static readonly string Clover7 = "clover7";
        public static readonly string Clover8 = "clover8";
        public static readonly string Clover9 = "clover9";
        public static readonly string Clover10 = "clover10";
        public static readonly string Clover11 = "clover11";
        public static readonly string Clover12 = "clover12";
        public static readonly string Clover13 = "clover13";
    }

    /// <summary>
    /// Single key "nursedbeesting".
    /// </summary>
    public struct BA2_NurseBeeSting {
        public static readonly string NursedBeeSting = "nursedbeesting";
    }

    /// <summary>
    /// Single key "foundmoonstones". AA2_FindAquamarines' "foundaquamarines" is a separate key.
    /// </summary>
    public struct BA2_FindMoonstones {
        public static readonly string FoundMoonstones = "foundmoonstones";
    }

    /// <summary>
    /// Single key "repairedesmeraldashop".
    /// </summary>
    public struct BA2_RepairShopEsmeralda {
        public static readonly string RepairedEsmeraldaShop = "repairedesmeraldashop";
    }


    /// <summary>
    /// Three keys. "bed" is also PA1_MakeDreamMachine.Bed, so the value alone doesn't say which
    /// quest it came from.
    /// </summary>
    public struct BA3_NurseSickDragon {
        public static readonly string Bed = "bed";
        public static readonly string StuffedAnimal = "stuffedanimal";
        public static readonly string Vitamins = "vitamins";
    }

    /// <summary>
    /// A one-based set of three, "paper1" to "paper3".
    /// </summary>
    public struct BA3_FindSecretPaperSpybond {
        public static readonly string Paper1 = "paper1";
        public static readonly string Paper2 = "paper2";
        public static readonly string Paper3 = "paper3";
    }

    /// <summary>
    /// Single key "helpedsquirrels".
    /// </summary>
    public struct BA3_HelpSquirrels {
        public static readonly string Helpedsquirrels = "helpedsquirrels";
    }

    /// <summary>
    /// The value "cleandedseet" is the field name lowercased and must be matched letter for letter.
    /// </summary>
    public struct BA3_CleanSeat {
        public static readonly string Cleandedseet = "cleandedseet";
    }

    /// <summary>
    /// Single key "talkedtoeveryone".
    /// </summary>
    public struct BA3_FindOutSecretLornevelTree {
        public static readonly string TalkedToEveryone = "talkedtoeveryone";
    }

    /// <summary>
    /// Single key "helpedhorses".
    /// </summary>
    public struct BA3_HelpNightmareHorses {
        public static readonly string HelpedHorses = "helpedhorses";
    }

    /// <summary>
    /// Single key "cleanedpath".
    /// </summary>
    public struct BA3_CleanPathway {
        public static readonly string CleanedPath = "cleanedpath";
    }

    /// <summary>
    /// BA4 keys are lowercase, one per struct except where noted.
    /// </summary>
    public struct BA4_FindSpeurneusBack {
        public static readonly string FoundBackSpeurneus = "foundbackspeurneus";
    }

    /// <summary>
    /// Single key "foundbackearring".
    /// </summary>
    public struct BA4_FindEarringEsmeralda {
        public static readonly string FoundBackEarring = "foundbackearring";
    }

    /// <summary>
    /// The field is ReapairedWaterfall but the value is "repairedwaterfall", so retyping the string
    /// from the field name gives a key that matches nothing. BA4_CleanWaterfall's
    /// "cleanedwaterfall" is a separate key.
    /// </summary>
    public struct BA4_RepairWaterfall {
        public static readonly string ReapairedWaterfall = "repairedwaterfall";
    }

    public struct BA4_OstrichFoamEgg {
        public static readonly string GotOstrichFoamEgg = "gotostrichfoamegg";
    }

    /// <summary>
    /// The field MadNibblePale holds "madenibblepale". BA4_WrapNibblePale's "wrappednibblepale" is
    /// a separate key.
    /// </summary>
    public struct BA4_MakeNibblePale {
        public static readonly string MadNibblePale = "madenibblepale";
    }

    /// <summary>
    /// Single key "deliveredlostbooks".
    /// </summary>
    public struct BA4_BringBackLostBooks {
        public static readonly string DeliveredLostBooks = "deliveredlostbooks";
    }

    /// <summary>
    /// "oiledhandlebars" and BA4_GetChordOilKwiet's "deliveredchordoil" are separate keys.
    /// </summary>
    public struct BA4_OilHandlebarsKwiet {
        public static readonly string OiledHandleBars = "oiledhandlebars";
    }

    /// <summary>
    /// The field DeliveredOil holds the longer "deliveredchordoil".
    /// </summary>
    public struct BA4_GetChordOilKwiet {
        public static readonly string DeliveredOil = "deliveredchordoil";
    }



    public struct BA4_CleanWaterfall {
        public static readonly string CleanedWaterfall = "cleanedwaterfall";
    }


    public struct BA4_WrapNibblePale {
        public static readonly string WrappedNibblePale = "wrappednibblepale";
    }

    /// <summary>
    /// The field DroveAwayKobold is singular, but its value "droveawaykobolds" ends in "s".
    /// </summary>
    public struct BA5_DriveAwayKobolds {
        public static readonly string DroveAwayKobold = "droveawaykobolds";
    }

    /// <summary>
    /// Eight keys, one per listener of the message. "esmeralda" is a plain name and is not equal to
    /// any of the esmeralda-containing keys elsewhere, such as "wokeesmeralda".
    /// </summary>
    public struct BA5_SpreadSearchMessage {
        public static readonly string LazyBee = "lazybee";
        public static readonly string ForestCow = "forestcow";
        public static readonly string Esmeralda = "esmeralda";
        public static readonly string Korbin = "korbin";
        public static readonly string BusyBee = "busybee";
        public static readonly string Melia = "melia";
        public static readonly string SnipVerkouden = "snipverkouden";
        public static readonly string Tomte = "tomte";
    }

    /// <summary>
    /// The field RepairdCompass holds "repairedcompass". QA4_FixCompass's "fixedcompass" is a
    /// separate key.
    /// </summary>
    public struct BA5_RepairCompassKwiet {
        public static readonly string RepairdCompass = "repairedcompass";
    }


    /// <summary>
    /// The field MadeCake holds "bakedcake", a verb that doesn't appear in the name.
    /// </summary>
    public struct BA5_AttractBears {
        public static readonly string MadeCake = "bakedcake";
    }

    /// <summary>
    /// Ten part keys, each the field name lowercased, e.g. EverlastingBox becomes "everlastingbox".
    /// </summary>
    public struct QA1_FixRacket {
        public static readonly string EverlastingBox = "everlastingbox";
        public static readonly string Solinder = "solinder";
        public static readonly string Alternator = "alternator";
        public static readonly string Carburateur = "carburateur";
        public static readonly string Fueltank = "fueltank";
        public static readonly string Exhaust = "exhaust";
        public static readonly string Airfilter = "airfilter";
        public static readonly string Valve = "valve";
        public static readonly string Plug = "plug";
        public static readonly string Gearbox = "gearbox";
    }

    /// <summary>
    /// QA1_FixMonocle and QA1_HelpSibold both name their field Helped, but their values,
    /// "helpedmonocle" and "helpedsibold", are distinct.
    /// </summary>
    public struct QA1_FixMonocle {
        public static readonly string Helped = "helpedmonocle";
    }

    /// <summary>
    /// Single key "cleanedroom".
    /// </summary>
    public struct QA1_CleanRoom {
        public static readonly string Cleaned = "cleanedroom";
    }

    /// <summary>
    /// Single key "clearedfog".
    /// </summary>
    public struct QA1_ResolvePinkFog {
        public static readonly string ClearedFog = "clearedfog";
    }

    /// <summary>
    /// Two keys, "rope" and "millstone". This struct does not use the plain name "marcus", which is
    /// a key of QA1_SolveHunger.
    /// </summary>
    public struct QA1_HelpMarcus {
        public static readonly string Rope = "rope";
        public static readonly string Millstone = "millstone";
    }

    /// <summary>
    /// Seven zero-based keys: a key built as "sack" + i matches these fields for i = 0 to 6 and
    /// matches none at i = 7.
    /// </summary>
    public struct QA1_FetchFlourSacks {
        public static readonly string Sack0 = "sack0";
        public static readonly string Sack1 = "sack1";
        public static readonly string Sack2 = "sack2";
        public static readonly string Sack3 = "sack3";
        public static readonly string Sack4 = "sack4";
        public static readonly string Sack5 = "sack5";
        public static readonly string Sack6 = "sack6";
    }

    /// <summary>
    /// Seven keys, one per name. "sibold" is not equal to QA1_HelpSibold's "helpedsibold".
    /// </summary>
    public struct QA1_SolveHunger {
        public static readonly string Marcus = "marcus";
        public static readonly string Stefano = "stefano";
        public static readonly string Kobus = "kobus";
        public static readonly string Sibold = "sibold";
        public static readonly string Clea = "clea";
        public static readonly string Theo = "theo";
        public static readonly string HopHamster = "hophamster";
    }

    /// <summary>
    /// QA1_FixClock and QA1_FixBarrier both name their field Fixed but hold "fixedclock" and
    /// "fixedbarrier", so the struct must be named to pick the right one.
    /// </summary>
    public struct QA1_FixClock {
        public static readonly string Fixed = "fixedclock";
    }

    public struct QA1_FixBarrier {
        public static readonly string Fixed = "fixedbarrier";
    }

    public struct QA1_HelpSibold {
        public static readonly string Helped = "helpedsibold";
    }

    /// <summary>
    /// Single key "gotkettle". QA1_CocktailForKettle holds "gavecocktail", a separate key.
    /// </summary>
    public struct QA1_GetKettleSibold {
        public static readonly string GotKettle = "gotkettle";
    }

    /// <summary>
    /// Single key "gavepie".
    /// </summary>
    public struct QA1_MakePieHap {
        public static readonly string GavePie = "gavepie";
    }

    public struct QA1_CocktailForKettle {
        public static readonly string GaveCocktail = "gavecocktail";
    }




    /// <summary>
    /// First QA2 struct. Every QA2 struct holds one lowercase key, each the field name lowercased.
    /// </summary>
    public struct QA2_HelpHeron {
        public static readonly string HelpedHeron = "helpedheron";
    }


    /// <summary>
    /// Single key "sowedandharvestedcrops".
    /// </summary>
    public struct QA2_SowHarvestCrops {
        public static readonly string SowedAndHarvestedCrops = "sowedandharvestedcrops";
    }

    public struct QA2_HelpCowKlara {
        public static readonly string HelpedCowKlara = "helpedcowklara";
    }

    /// <summary>
    /// Single key "madepowerfood".
    /// </summary>
    public struct QA2_MakePowerFood {
        public static readonly string MadePowerFood = "madepowerfood";
    }

    public struct QA2_MakeJoke {
        public static readonly string MadeJoke = "madejoke";
    }

    public struct QA2_HelpHop {
        public static readonly string HelpedHop = "helpedhop";
    }

    /// <summary>
    /// Single key "foundlostanimals".
    /// </summary>
    public struct QA2_FindLostAnimals {
        public static readonly string FoundLostAnimals = "foundlostanimals";
    }

    public struct QA2_HelpSchubert {
        public static readonly string HelpedSchubert = "helpedschubert";
    }


    /// <summary>
    /// "cleanedfield" here and QA2_DisposeBags' "disposedbags" are separate keys.
    /// </summary>
    public struct QA2_CleanField {
        public static readonly string CleanedField = "cleanedfield";
    }

    public struct QA2_DisposeBags {
        public static readonly string DisposedBags = "disposedbags";
    }

    public struct QA2_GetSeeds {
        public static readonly string GotSeeds = "gotseeds";
    }

    /// <summary>
    /// Single key "travelledwithzeppelin".
    /// </summary>
    public struct QA2_TravelWithZeppelin {
        public static readonly string TravelledWithZeppelin = "travelledwithzeppelin";
    }

    /// <summary>
    /// First QA3 struct. Its single key is "boughtdragon".
    /// </summary>
    public struct QA3_BuyDragon {
        public static readonly string BoughtDragon = "boughtdragon";
    }

    /// <summary>
    /// Five keys. "musicbox" is distinct from "deliveredmusicbox" and "foundmusicbox" elsewhere but
    /// is a substring of both.
    /// </summary>
    public struct QA3_NurseDragon {
        public static readonly string KnuffelBeer = "knuffelbeer";
        public static readonly string KnuffelMol = "knuffelmol";
        public static readonly string DragonSawdust = "dragonsawdust";
        public static readonly string FireStimulatingLiquorish = "firestimulatingliquorish";
        public static readonly string MusicBox = "musicbox";
    }

    /// <summary>
    /// The field HelpedZarek and its value "helpedzarek" use a different spelling from the struct
    /// name, so the struct name and the value must each be typed as they stand.
    /// </summary>
    public struct QA3_HelpZarak {
        public static readonly string HelpedZarek = "helpedzarek";
    }

    /// <summary>
    /// A one-based set of eight, "secret1" to "secret8".
    /// </summary>
    public struct QA3_FindSecrets {
        public static readonly string Secret1 = "secret1";
        public static readonly string Secret2 = "secret2";
        public static readonly string Secret3 = "secret3";
        public static readonly string Secret4 = "secret4";
        public static readonly string Secret5 = "secret5";
        public static readonly string Secret6 = "secret6";
        public static readonly string Secret7 = "secret7";
        public static readonly string Secret8 = "secret8";
    }

    /// <summary>
    /// "savedprincess" and QA3_HelpPrincess's "helpedprincess" are separate keys.
    /// </summary>
    public struct QA3_SavePrincess {
        public static readonly string SavedPrincess = "savedprincess";
    }

    public struct QA3_HelpPrincess {
        public static readonly string HelpedPrincess = "helpedprincess";
    }

    /// <summary>
    /// Single key "fixedcrown".
    /// </summary>
    public struct QA3_FixCrown {
        public static readonly string FixedCrown = "fixedcrown";
    }

    public struct QA3_HelpGoatGies {
        public static readonly string HelpedGoatGies = "helpedgoatgies";
    }

    /// <summary>
    /// Three keys. "water" also appears in VA5_FixLeak and AA2_GetIngredientsAntidoteOnsen, so this
    /// value is shared by three structs.
    /// </summary>
    public struct QA3_MakeDroedelbath {
        public static readonly string Water = "water";
        public static readonly string Lelies = "lelies";
        public static readonly string Droedels = "droedels";
    }

    /// <summary>
    /// Seven keys. The field SalviaEsmeralda holds just "salvia" and HairKobus holds "hairkobus",
    /// so the values don't all come from the field names.
    /// </summary>
    public struct QA3_HelpWitch {
        public static readonly string HairKobus = "hairkobus";
        public static readonly string SalviaEsmeralda = "salvia";
        public static readonly string Drool = "drool";
        public static readonly string Snot = "snot";
        public static readonly string Cerumen = "cerumen";
        public static readonly string ShoePolish = "shoepolish";
        public static readonly string FingerNail = "fingernail";
    }

    /// <summary>
    /// Ten zero-based keys; "lilly" + i matches these fields for i = 0 to 9.
    /// </summary>
    public struct QA3_GetLillyFlowers {
        public static readonly string Lilly0 = "lilly0";
        public static readonly string Lilly1 = "lilly1";
        public static readonly string Lilly2 = "lilly2";
        public static readonly string Lilly3 = "lilly3";
        public static readonly string Lilly4 = "lilly4";
        public static readonly string Lilly5 = "lilly5";
        public static readonly string Lilly6 = "lilly6";
        public static readonly string Lilly7 = "lilly7";
        public static readonly string Lilly8 = "lilly8";
        public static readonly string Lilly9 = "lilly9";
    }

    /// <summary>
    /// Single key "madeolokispopper".
    /// </summary>
    public struct QA3_MakeOlokIsPopper {
        public static readonly string MadeOlokIsPopper = "madeolokispopper";
    }

    /// <summary>
    /// Four keys, named for clock steps: "foundclock", "minutehand", "hourhand" and "setclock".
    /// "foundclock" is distinct from QA1_FixClock's "fixedclock".
    /// </summary>
    public struct QA4_HelpKnight {
        public static readonly string FoundClock = "foundclock";
        public static readonly string MinuteHand = "minutehand";
        public static readonly string HourHand = "hourhand";
        public static readonly string SetClock = "setclock";
    }

    /// <summary>
    /// The QA4 dragon structs hold "feddragon" and "helpeddragon", two separate keys.
    /// </summary>
    public struct QA4_FeedDragon {
        public static readonly string Feddragon = "feddragon";
    }

    public struct QA4_CureDragon {
        public static readonly string Helpeddragon = "helpeddragon";
    }

    /// <summary>
    /// Single key "madevegetablebath".
    /// </summary>
    public struct QA4_MakeVegetableBath {
        public static readonly string Madevegetablebath = "madevegetablebath";
    }

    /// <summary>
    /// Single key "madecoldcape".
    /// </summary>
    public struct QA4_MakeColdcape {
        public static readonly string Madecoldcape = "madecoldcape";
    }

    /// <summary>
    /// The field GaveToeTops holds "gavetoetops", which differs from the struct's own word Toetops
    /// only in case.
    /// </summary>
    public struct QA4_MakeToetops {
        public static readonly string GaveToeTops = "gavetoetops";
    }

    /// <summary>
    /// Single key "speurneusdone".
    /// </summary>
    public struct QA4_GetSpeurneusSolution {
        public static readonly string SpeurneusDone = "speurneusdone";
    }

    public struct QA4_HelpKwoet {
        public static readonly string HelpedKwoet = "helpedkwoet";
    }

    /// <summary>
    /// Single key "fixedcompass".
    /// </summary>
    public struct QA4_FixCompass {
        public static readonly string Fixedcompass = "fixedcompass";
    }

    /// <summary>
    /// Same value, "foundpin", as DA5_FindPIN.FoundPin.
    /// </summary>
    public struct QA4_FindSecondPinnenpin {
        public static readonly string Foundpin = "foundpin";
    }

    /// <summary>
    /// Ten zero-based keys with short values "f0" to "f9". They don't match DA4_FlowersForBees'
    /// "flowertypeN", even where the field names are the same, as with Flower1.
    /// </summary>
    public struct QA4_CollectFlowersClea {
        public static readonly string Flower0 = "f0";
        public static readonly string Flower1 = "f1";
        public static readonly string Flower2 = "f2";
        public static readonly string Flower3 = "f3";
        public static readonly string Flower4 = "f4";
        public static readonly string Flower5 = "f5";
        public static readonly string Flower6 = "f6";
        public static readonly string Flower7 = "f7";
        public static readonly string Flower8 = "f8";
        public static readonly string Flower9 = "f9";
    }

    /// <summary>
    /// Two keys, "pin1" and "pin2". "foundpin" in QA4_FindSecondPinnenpin is a separate key.
    /// </summary>
    public struct QA4_DeliverPinnenpins {
        public static readonly string Pin1 = "pin1";
        public static readonly string Pin2 = "pin2";
    }


    /// <summary>
    /// "polishedthrone" here and the six "dirtN" keys of QA5_CleanThrone are separate.
    /// </summary>
    public struct QA5_PolishThrone {
        public static readonly string PolishedThrone = "polishedthrone";
    }

    /// <summary>
    /// A one-based set of six, "dirt1" to "dirt6".
    /// </summary>
    public struct QA5_CleanThrone {
        public static readonly string Dirt1 = "dirt1";
        public static readonly string Dirt2 = "dirt2";
        public static readonly string Dirt3 = "dirt3";
        public static readonly string Dirt4 = "dirt4";
        public static readonly string Dirt5 = "dirt5";
        public static readonly string Dirt6 = "dirt6";
    }

    /// <summary>
    /// Single key "foundgoldfoil".
    /// </summary>
    public struct QA5_FindGoldFoil {
        public static readonly string FoundGoldfoil = "foundgoldfoil";
    }

    /// <summary>
    /// Two keys, "step1" and "step2". Their generic values could just as well come from any quest,
    /// so the struct path is what identifies them.
    /// </summary>
    public struct QA5_HelpSpeurneus2 {
        public static readonly string Step1 = "step1";
        public static readonly string Step2 = "step2";
    }

    /// <summary>
    /// Single key "repairedhouse".
    /// </summary>
    public struct QA5_RepairHouse {
        public static readonly string RepairedHouse = "repairedhouse";
    }

    /// <summary>
    /// The field LadeLastEnginepart holds "madelastenginepart". The four "pieceN" keys of
    /// QA5_CollectLastEnginePartPieces are separate.
    /// </summary>
    public struct QA5_MakeLastEnginePart {
        public static readonly string LadeLastEnginepart = "madelastenginepart";
    }

    /// <summary>
    /// Single key "foundwhitecane".
    /// </summary>
    public struct QA5_FindWhiteCane {
        public static readonly string FoundWhitecane = "foundwhitecane";
    }

    /// <summary>
    /// Ten one-based keys, "leaf1" to "leaf10". "leaf1" is a prefix of "leaf10", so
    /// StartsWith("leaf1") matches two keys where exact equality matches one.
    /// </summary>
    public struct QA5_CollectLeaves {
        public static readonly string Leaf1 = "leaf1";
        public static readonly string Leaf2 = "leaf2";
        public static readonly string Leaf3 = "leaf3";
        public static readonly string Leaf4 = "leaf4";
        public static readonly string Leaf5 = "leaf5";
        public static readonly string Leaf6 = "leaf6";
        public static readonly string Leaf7 = "leaf7";
        public static readonly string Leaf8 = "leaf8";
        public static readonly string Leaf9 = "leaf9";
        public static readonly string Leaf10 = "leaf10";
    }

    /// <summary>
    /// A one-based set of four, "piece1" to "piece4".
    /// </summary>
    public struct QA5_CollectLastEnginePartPieces {
        public static readonly string Piece1 = "piece1";
        public static readonly string Piece2 = "piece2";
        public static readonly string Piece3 = "piece3";
        public static readonly string Piece4 = "piece4";
    }


    /// <summary>
    /// A one-based set of six, "fuelstone1" to "fuelstone6". VA5_FillFueltank's "filledfueltank" is
    /// a separate key.
    /// </summary>
    public struct VA1_CollectPetrol {
        public static readonly string FuelStone1 = "fuelstone1";
        public static readonly string FuelStone2 = "fuelstone2";
        public static readonly string FuelStone3 = "fuelstone3";
        public static readonly string FuelStone4 = "fuelstone4";
        public static readonly string FuelStone5 = "fuelstone5";
        public static readonly string FuelStone6 = "fuelstone6";
    }

    /// <summary>
    /// Both values repeat elsewhere: "sushipie" is also VA2_TakeCareOfTemperature.SushiPie, and
    /// "firecocktail" is also VA4_MakeFirecocktail.LavaCocktail.
    /// </summary>
    public struct VA1_MakePieAndShakeForYuki {
        public static readonly string SushiPie = "sushipie";
        public static readonly string FireCocktail = "firecocktail";
    }

    /// <summary>
    /// These values don't come from the field names: WandAsh is "wand1", WandMahogany is "wand2"
    /// and CrocodileTears is "tears". They don't match VA4_CollectWoodTypes' "ashwood" or
    /// "mahogany".
    /// </summary>
    public struct VA1_HelpMorag {
        public static readonly string WandAsh = "wand1";
        public static readonly string WandMahogany = "wand2";
        public static readonly string CrocodileTears = "tears";
    }

    /// <summary>
    /// Three keys. The field CrocodileBasket holds just "basket".
    /// </summary>
    public struct VA1_GetCrocodileTears {
        public static readonly string CrocodileBasket = "basket";
        public static readonly string ScrubbingBrush = "scrubbingbrush";
        public static readonly string Pipette = "pipette";
    }

    /// <summary>
    /// Single key "lureshiphamster".
    /// </summary>
    public struct VA1_LureSchipHamster {
        public static readonly string Lureshiphamster = "lureshiphamster";
    }

    /// <summary>
    /// The field SoftnerSash holds "softnersash".
    /// </summary>
    public struct VA1_WashLaundry {
        public static readonly string SoftnerSash = "softnersash";
    }

    /// <summary>
    /// Single key "normalclothes".
    /// </summary>
    public struct VA1_MakeClothesNormal {
        public static readonly string NormalClothes = "normalclothes";
    }

    /// <summary>
    /// The field FoundDad holds "father", a value that shares no word with the field name.
    /// </summary>
    public struct VA1_HelpSpeurneusDad {
        public static readonly string FoundDad = "father";
    }


    /// <summary>
    /// Same value, "sushipie", as VA1_MakePieAndShakeForYuki.SushiPie.
    /// </summary>
    public struct VA2_TakeCareOfTemperature {
        public static readonly string SushiPie = "sushipie";
    }

    /// <summary>
    /// VA2_SearchMelvin holds "melvin" and VA2_HelpMelvin holds "minitelepolser"; the second
    /// struct's value doesn't name Melvin at all.
    /// </summary>
    public struct VA2_SearchMelvin {
        public static readonly string Melvin = "melvin";
    }

    public struct VA2_HelpMelvin {
        public static readonly string MiniTelepolser = "minitelepolser";
    }

    /// <summary>
    /// "delivered" is shared with VA2_HeatNest.Delivered and
    /// AA2_RainbowCocktailToBeaver.CocktailDelivered, so three structs use this one string.
    /// </summary>
    public struct VA2_MakeAppleSauce {
        public static readonly string AppleSauceDelivered = "delivered";
    }

    /// <summary>
    /// Single key "painted".
    /// </summary>
    public struct VA2_PaintBoat {
        public static readonly string Painted = "painted";
    }

    /// <summary>
    /// SpellOne and SpellTwo spell their numbers as words but hold "spell1" and "spell2"; Obsidian
    /// holds "obsidian".
    /// </summary>
    public struct VA2_HelpDelton {
        public static readonly string SpellOne = "spell1";
        public static readonly string SpellTwo = "spell2";
        public static readonly string Obsidian = "obsidian";
    }


    /// <summary>
    /// Two keys, "bellows" and "delivered". The second repeats a value used by VA2_MakeAppleSauce.
    /// </summary>
    public struct VA2_HeatNest {
        public static readonly string Bellows = "bellows";
        public static readonly string Delivered = "delivered";
    }

    /// <summary>
    /// Six keys. The fields spell their numbers as words while the values use digits, so AppleThree
    /// is "apple3".
    /// </summary>
    public struct VA2_CollectAppleSauceIngredients {
        public static readonly string AppleOne = "apple1";
        public static readonly string AppleTwo = "apple2";
        public static readonly string AppleThree = "apple3";
        public static readonly string AppleFour = "apple4";
        public static readonly string Sugar = "sugar";
        public static readonly string Butter = "butter";
    }

    /// <summary>
    /// First VA3 struct. Its single key is "freedaras".
    /// </summary>
    public struct VA3_FreeAras {
        public static readonly string FreedAras = "freedaras";
    }

    /// <summary>
    /// The VA3 code-part structs each hold one key: "gotownpincode", "foundsymbol", "gotcolor",
    /// "gotnumber" and "gotletter".
    /// </summary>
    public struct VA3_GetOwnPincode {
        public static readonly string GotOwnPincode = "gotownpincode";
    }

    public struct VA3_FindSymbol {
        public static readonly string FoundSymbol = "foundsymbol";
    }

    public struct VA3_ChooseColor {
        public static readonly string GotColor = "gotcolor";
    }

    public struct VA3_GetNumber {
        public static readonly string GotNumber = "gotnumber";
    }

    public struct VA3_GetLetter {
        public static readonly string GotLetter = "gotletter";
    }

    /// <summary>
    /// Single key "freedrocket".
    /// </summary>
    public struct VA3_FreeRocket {
        public static readonly string FreedRocket = "freedrocket";
    }

    /// <summary>
    /// Single key "madelever".
    /// </summary>
    public struct VA3_MakeLever {
        public static readonly string MadeLever = "madelever";
    }

    /// <summary>
    /// The field HelpedKwat holds "heardaudio", which is unrelated to the name. VA3_FindAudio's
    /// "foundaudio" is a separate key.
    /// </summary>
    public struct VA3_ListenAudio {
        public static readonly string HelpedKwat = "heardaudio";
    }

    public struct VA3_FindAudio {
        public static readonly string FoundAudio = "foundaudio";
    }

    /// <summary>
    /// "builtdam" here is separate from the rock and bamboo keys collected for it below.
    /// </summary>
    public struct VA3_BuildDam {
        public static readonly string BuiltDam = "builtdam";
    }

    /// <summary>
    /// Single key "bakedgluestones".
    /// </summary>
    public struct VA3_BakeGluestones {
        public static readonly string BakedGluestones = "bakedgluestones";
    }

    /// <summary>
    /// Single key "bakedfirepepperpie". It contains DA3_FetchIngredients' "firepepper" but is not
    /// equal to it.
    /// </summary>
    public struct VA3_BakeFirePepperPie {
        public static readonly string BakedFirePepperPie = "bakedfirepepperpie";
    }

    /// <summary>
    /// A one-based set of four, "iron1" to "iron4".
    /// </summary>
    public struct VA3_GetIronForLetter {
        public static readonly string Iron1 = "iron1";
        public static readonly string Iron2 = "iron2";
        public static readonly string Iron3 = "iron3";
        public static readonly string Iron4 = "iron4";
    }

    /// <summary>
    /// A one-based set of eight, "rock1" to "rock8".
    /// </summary>
    public struct VA3_CollectRocksForDam {
        public static readonly string Rock1 = "rock1";
        public static readonly string Rock2 = "rock2";
        public static readonly string Rock3 = "rock3";
        public static readonly string Rock4 = "rock4";
        public static readonly string Rock5 = "rock5";
        public static readonly string Rock6 = "rock6";
        public static readonly string Rock7 = "rock7";
        public static readonly string Rock8 = "rock8";
    }

    /// <summary>
    /// A one-based set of eight, "bamboo1" to "bamboo8".
    /// </summary>
    public struct VA3_CollectBambooForDam {
        public static readonly string Bamboo1 = "bamboo1";
        public static readonly string Bamboo2 = "bamboo2";
        public static readonly string Bamboo3 = "bamboo3";
        public static readonly string Bamboo4 = "bamboo4";
        public static readonly string Bamboo5 = "bamboo5";
        public static readonly string Bamboo6 = "bamboo6";
        public static readonly string Bamboo7 = "bamboo7";
        public static readonly string Bamboo8 = "bamboo8";
    }

    /// <summary>
    /// Single key "refilledjacuzzi".
    /// </summary>
    public struct VA3_RefillJacuzzi {
        public static readonly string RefilledJacuzzi = "refilledjacuzzi";
    }

    /// <summary>
    /// Two keys. The field Aircan holds the longer "aircanister".
    /// </summary>
    public struct VA4_MakeCastleFlySafely {
        public static readonly string Balloons = "balloons";
        public static readonly string Aircan = "aircanister";
    }

    /// <summary>
    /// Single key "suitverified".
    /// </summary>
    public struct VA4_GetFireproofSuit {
        public static readonly string SuitVerified = "suitverified";
    }

    /// <summary>
    /// The field LavaCocktail holds "firecocktail", the same value as
    /// VA1_MakePieAndShakeForYuki.FireCocktail.
    /// </summary>
    public struct VA4_MakeFirecocktail {
        public static readonly string LavaCocktail = "firecocktail";
    }

    /// <summary>
    /// Single key "patent".
    /// </summary>
    public struct VA4_GetPatent {
        public static readonly string Patent = "patent";
    }

    /// <summary>
    /// Single key "icecream".
    /// </summary>
    public struct VA4_MakeFireIcecream {
        public static readonly string IceCream = "icecream";
    }

    /// <summary>
    /// The field Rollerblade is singular, but its value "rollerblades" is plural.
    /// </summary>
    public struct VA4_GetRollerblades {
        public static readonly string Rollerblade = "rollerblades";
    }

    /// <summary>
    /// Seven keys, one per name. "yuki" and "kwat" are plain names, not equal to any longer key
    /// that contains them.
    /// </summary>
    public struct VA4_DistributeSugarBeans {
        public static readonly string Alfie = "alfie";
        public static readonly string Yuki = "yuki";
        public static readonly string Albert = "albert";
        public static readonly string Milo = "milo";
        public static readonly string Aballon = "aballon";
        public static readonly string Kwat = "kwat";
        public static readonly string Verna = "verna";
    }

    /// <summary>
    /// Three keys: "burninghouse", "crocodile" and "succes", each the field name lowercased.
    /// </summary>
    public struct VA4_HelpAlfieWand {
        public static readonly string BurningHouse = "burninghouse";
        public static readonly string Crocodile = "crocodile";
        public static readonly string Succes = "succes";
    }


    /// <summary>
    /// Three keys. The field Ash holds "ashwood", while Mahogany and Chestnut are the field names
    /// lowercased.
    /// </summary>
    public struct VA4_CollectWoodTypes {
        public static readonly string Ash = "ashwood";
        public static readonly string Mahogany = "mahogany";
        public static readonly string Chestnut = "chestnut";
    }

    /// <summary>
    /// Single key "wonfiretest".
    /// </summary>
    public struct VA4_WinFireTest {
        public static readonly string WonFireTest = "wonfiretest";
    }

    /// <summary>
    /// First VA5 struct. Its single key is "madefuel".
    /// </summary>
    public struct VA5_MakeFuel {
        public static readonly string MadeFuel = "madefuel";
    }

    /// <summary>
    /// Single key "fixedinventionaras".
    /// </summary>
    public struct VA5_FixInventionAras {
        public static readonly string FixedInventionAras = "fixedinventionaras";
    }

    /// <summary>
    /// "turnedonvulcano" here and VA5_FixLeverVulcano's "fixedlevervulcano" are separate keys.
    /// </summary>
    public struct VA5_TurnOnVulcano {
        public static readonly string TurnedOnVulcano = "turnedonvulcano";
    }

    /// <summary>
    /// Single key "showedpicture".
    /// </summary>
    public struct VA5_TakePictureDam {
        public static readonly string ShowedPicture = "showedpicture";
    }

    /// <summary>
    /// Five keys. "sand" is not equal to VA5_CollectSand's "sand1" to "sand3", and "water" is
    /// shared with two other structs.
    /// </summary>
    public struct VA5_FixLeak {
        public static readonly string Bucket = "bucket";
        public static readonly string Sand = "sand";
        public static readonly string Cement = "cement";
        public static readonly string Lime = "lime";
        public static readonly string Water = "water";
    }

    /// <summary>
    /// Single key "fixedomnimaat".
    /// </summary>
    public struct VA5_FixOmnimaat {
        public static readonly string FixedOmnimaat = "fixedomnimaat";
    }

    /// <summary>
    /// Single key "helpedvernababy".
    /// </summary>
    public struct VA5_HelpVernaBaby {
        public static readonly string HelpedVernababy = "helpedvernababy";
    }

    public struct VA5_FixLeverVulcano {
        public static readonly string FixedLeverVulcano = "fixedlevervulcano";
    }

    /// <summary>
    /// A one-based set of three, "sand1" to "sand3".
    /// </summary>
    public struct VA5_CollectSand {
        public static readonly string Sand1 = "sand1";
        public static readonly string Sand2 = "sand2";
        public static readonly string Sand3 = "sand3";
    }

    /// <summary>
    /// Single key "filledfueltank".
    /// </summary>
    public struct VA5_FillFueltank {
        public static readonly string FilledFueltank = "filledfueltank";
    }

    /// <summary>
    /// First AA1 struct. Its single key is "weighedanchor".
    /// </summary>
    public struct AA1_WeighAnchor {
        public static readonly string WeighedAnchor = "weighedanchor";
    }

    /// <summary>
    /// Single key "foundgear".
    /// </summary>
    public struct AA1_FindUnderwaterGear {
        public static readonly string FoundGear = "foundgear";
    }

    /// <summary>
    /// The field SolvedMistery and its value "solvedmistery" match each other and must be written
    /// that way.
    /// </summary>
    public struct AA1_SolveMysteryAquaria {
        public static readonly string SolvedMistery = "solvedmistery";
    }

    /// <summary>
    /// "heardtape" here and AA1_CauseCrashSara's "foundtape" are separate keys.
    /// </summary>
    public struct AA1_ListenAudioTapeKosmonMQ {
        public static readonly string HeardTape = "heardtape";
    }

    /// <summary>
    /// This struct holds "foundtape", which names a tape rather than anything in the struct's own
    /// name.
    /// </summary>
    public struct AA1_CauseCrashSara {
        public static readonly string FoundTape = "foundtape";
    }

    /// <summary>
    /// The field TimerunnerFinished holds "timerunnerfinished".
    /// </summary>
    public struct AA1_ProtectCrew {
        public static readonly string TimerunnerFinished = "timerunnerfinished";
    }

    /// <summary>
    /// The field CuredPoison holds "curedpoison".
    /// </summary>
    public struct AA1_GetAntidoteStonefish {
        public static readonly string CuredPoison = "curedpoison";
    }

    /// <summary>
    /// Single key "foundspeurneus". BA4_FindSpeurneusBack's "foundbackspeurneus" is a separate key.
    /// </summary>
    public struct AA1_VisitSpeurneus {
        public static readonly string FoundSpeurneus = "foundspeurneus";
    }

    /// <summary>
    /// The field CheckedAquamarineAmulet holds "checkedaquamarineamulet".
    /// </summary>
    public struct AA1_FindAltFuel {
        public static readonly string CheckedAquamarineAmulet = "checkedaquamarineamulet";
    }

    /// <summary>
    /// Single key "returnedsealion".
    /// </summary>
    public struct AA1_ReturnSeaLion {
        public static readonly string ReturnedSealion = "returnedsealion";
    }

    /// <summary>
    /// Single key "movedstonefish".
    /// </summary>
    public struct AA1_MoveStonefish {
        public static readonly string MovedStonefish = "movedstonefish";
    }

    /// <summary>
    /// Eight zero-based keys, "t0" to "t7". Short values like these could just as well come from
    /// any quest, so the struct path is what identifies them.
    /// </summary>
    public struct AA1_CollectTrinketsPolpo {
        public static readonly string Trinket0 = "t0";
        public static readonly string Trinket1 = "t1";
        public static readonly string Trinket2 = "t2";
        public static readonly string Trinket3 = "t3";
        public static readonly string Trinket4 = "t4";
        public static readonly string Trinket5 = "t5";
        public static readonly string Trinket6 = "t6";
        public static readonly string Trinket7 = "t7";
    }

    /// <summary>
    /// "gotharp" here and AA2_RecoverHarpFromHydria's "gaveharp" are separate keys.
    /// </summary>
    public struct AA1_GetHarp {
        public static readonly string GotHarp = "gotharp";
    }

    /// <summary>
    /// "solvedpuzzle" is also AA2_SolveOctoPuzzleTwo.SolvedPuzzle, so the two puzzles share one
    /// string.
    /// </summary>
    public struct AA1_SolveOctopuzzleOne {
        public static readonly string SolvedPuzzle = "solvedpuzzle";
    }

    /// <summary>
    /// The field TranslatedLetter holds "translatedletter".
    /// </summary>
    public struct AA1_ContentLetter {
        public static readonly string TranslatedLetter = "translatedletter";
    }

    /// <summary>
    /// Ten zero-based keys, "a0" to "a9"; "a" + i matches these fields for i = 0 to 9.
    /// </summary>
    public struct AA1_RemoveAnemones {
        public static readonly string Anemone0 = "a0";
        public static readonly string Anemone1 = "a1";
        public static readonly string Anemone2 = "a2";
        public static readonly string Anemone3 = "a3";
        public static readonly string Anemone4 = "a4";
        public static readonly string Anemone5 = "a5";
        public static readonly string Anemone6 = "a6";
        public static readonly string Anemone7 = "a7";
        public static readonly string Anemone8 = "a8";
        public static readonly string Anemone9 = "a9";
    }

    /// <summary>
    /// Single key "broughtmq".
    /// </summary>
    public struct AA1_BringMQ {
        public static readonly string BroughtMQ = "broughtmq";
    }

    /// <summary>
    /// Two keys, "gavemeat" and "gavelemonade".
    /// </summary>
    public struct AA1_FeedDragonAquarie {
        public static readonly string GaveMeat = "gavemeat";
        public static readonly string GaveLemonade = "gavelemonade";
    }

    /// <summary>
    /// Single key "readletter".
    /// </summary>
    public struct AA1_ReadLetterMom {
        public static readonly string ReadLetter = "readletter";
    }

    /// <summary>
    /// "foundmusicbox" contains QA3_NurseDragon's "musicbox" but is not equal to it.
    /// </summary>
    public struct AA1_FindMusicBox {
        public static readonly string FoundMusicbox = "foundmusicbox";
    }

    /// <summary>
    /// "gotsuit" is also AA3_GetWaterproofSuit.GotSuit, with the same field name.
    /// </summary>
    public struct AA1_FindAirtightSuit {
        public static readonly string GotSuit = "gotsuit";
    }

    /// <summary>
    /// The field GaveTrunk holds "gavetrunk". AA1_OpenTrunk's "openedtrunk" is a separate key.
    /// </summary>
    public struct AA1_SecureDangerousShip {
        public static readonly string GaveTrunk = "gavetrunk";
    }

    public struct AA1_OpenTrunk {
        public static readonly string OpenedTrunk = "openedtrunk";
    }

    /// <summary>
    /// The field DidRainDance holds "didraindance". AA2_ReversedRainDance's "learneddance" is a
    /// separate key.
    /// </summary>
    public struct AA1_StopHydira {
        public static readonly string DidRainDance = "didraindance";
    }

    /// <summary>
    /// The field ShipRepaired holds "shiprepaired", which refers to a ship rather than a map.
    /// </summary>
    public struct AA1_CompleteAstronomicalMap {
        public static readonly string ShipRepaired = "shiprepaired";
    }

    /// <summary>
    /// First AA2 struct. Its single key is "stoppedstorm".
    /// </summary>
    public struct AA2_StopStorm {
        public static readonly string StoppedStorm = "stoppedstorm";
    }

    /// <summary>
    /// The field CocktailDelivered holds just "delivered", the value also used by two VA2 structs.
    /// </summary>
    public struct AA2_RainbowCocktailToBeaver {
        public static readonly string CocktailDelivered = "delivered";
    }

    public struct AA2_ReversedRainDance {
        public static readonly string LearnedDance = "learneddance";
    }

    /// <summary>
    /// Single key "gaveharp".
    /// </summary>
    public struct AA2_RecoverHarpFromHydria {
        public static readonly string GaveHarp = "gaveharp";
    }

    /// <summary>
    /// "listened" is shared with AA2_EavesdropOnNajade.Listended.
    /// </summary>
    public struct AA2_ListenAudioTapeSaraCrashSpeurneus {
        public static readonly string Listened = "listened";
    }

    /// <summary>
    /// Single key "foundoxibells".
    /// </summary>
    public struct AA2_FindOxibells {
        public static readonly string FoundOxibells = "foundoxibells";
    }

    /// <summary>
    /// Same value, "solvedpuzzle", as AA1_SolveOctopuzzleOne.
    /// </summary>
    public struct AA2_SolveOctoPuzzleTwo {
        public static readonly string SolvedPuzzle = "solvedpuzzle";
    }

    /// <summary>
    /// "foundkey" is also PA1_FindKeyEtcetera.FoundKey.
    /// </summary>
    public struct AA2_FindKeySpybond {
        public static readonly string FoundKey = "foundkey";
    }

    /// <summary>
    /// The field FoundBabelShell holds "foundbabelshell".
    /// </summary>
    public struct AA2_CommunicationBalthasar {
        public static readonly string FoundBabelShell = "foundbabelshell";
    }

    /// <summary>
    /// "helped" is also AA4_GetMickyAndKwickyHome.Helped.
    /// </summary>
    public struct AA2_HelpBalthasarSleep {
        public static readonly string Helped = "helped";
    }

    /// <summary>
    /// The AA2 onsen structs hold "cleaned" and "antidote", and AA2_GetIngredientsAntidoteOnsen
    /// adds four ingredient keys.
    /// </summary>
    public struct AA2_ClearWaterOnsen {
        public static readonly string Cleaned = "cleaned";
    }

    public struct AA2_MakeAntidoteOnsen {
        public static readonly string Antidote = "antidote";
    }

    /// <summary>
    /// Four keys. "water" is shared with QA3_MakeDroedelbath and VA5_FixLeak.
    /// </summary>
    public struct AA2_GetIngredientsAntidoteOnsen {
        public static readonly string Water = "water";
        public static readonly string NightJasmine = "nightjasmine";
        public static readonly string LilyDust = "lilydust";
        public static readonly string NeverEverAcid = "nevereveracid";
    }

    /// <summary>
    /// Single key "warned".
    /// </summary>
    public struct AA2_WarnNajade {
        public static readonly string Warned = "warned";
    }

    /// <summary>
    /// The field FoundHim holds "foundhim", with no name in the value.
    /// </summary>
    public struct AA2_FindKosmon {
        public static readonly string FoundHim = "foundhim";
    }

    /// <summary>
    /// Single key "liftedcurse".
    /// </summary>
    public struct AA2_LiftCurseOndine {
        public static readonly string LiftedCurse = "liftedcurse";
    }

    /// <summary>
    /// The field is spelled Listended and its value is "listened", the same string as
    /// AA2_ListenAudioTapeSaraCrashSpeurneus.Listened.
    /// </summary>
    public struct AA2_EavesdropOnNajade {
        public static readonly string Listended = "listened";
    }


    /// <summary>
    /// Single key "foundaquamarines". AA4_ExtractAquamarinesFromIce's "extracted" is a separate
    /// key.
    /// </summary>
    public struct AA2_FindAquamarines {
        public static readonly string FoundAquamarines = "foundaquamarines";
    }

    /// <summary>
    /// "stopped" is shared with AA4_StopMeltingIce, PA2_StopTimeThiefOne and PA4_StopTimeThiefTwo,
    /// so four structs use this one value.
    /// </summary>
    public struct AA2_StopHydiraPortAquas {
        public static readonly string Stopped = "stopped";
    }

    /// <summary>
    /// First AA3 struct. Its single key is "traineddragon".
    /// </summary>
    public struct AA3_TrainYourDragon {
        public static readonly string TrainedDragon = "traineddragon";
    }

    /// <summary>
    /// Single key "freedportaquas".
    /// </summary>
    public struct AA3_FreePortAquas {
        public static readonly string FreedPortAquas = "freedportaquas";
    }

    /// <summary>
    /// The field AnalysedSpample holds "analysedspample", and both must be written that way.
    /// </summary>
    public struct AA3_AnalyseSamplePortAquas {
        public static readonly string AnalysedSpample = "analysedspample";
    }

    /// <summary>
    /// "madepotion" here and AA3_FindRecipeHorriblePotion's "gotrecipe" are separate keys.
    /// </summary>
    public struct AA3_MakeHorriblePotion {
        public static readonly string MadePotion = "madepotion";
    }

    public struct AA3_FindRecipeHorriblePotion {
        public static readonly string GotRecipe = "gotrecipe";
    }

    /// <summary>
    /// The field GotColorAgent holds only "coloragent", with no verb.
    /// </summary>
    public struct AA3_GetRainbowColorAgent {
        public static readonly string GotColorAgent = "coloragent";
    }

    /// <summary>
    /// Single key "foundseacow".
    /// </summary>
    public struct AA3_FindSeaCow {
        public static readonly string FoundSeaCow = "foundseacow";
    }

    /// <summary>
    /// "madeplan" and AA3_ExecuteActionPlanCalypsoBar's "executedplan" are separate keys.
    /// </summary>
    public struct AA3_DrawUpActionPlanCalypsoBar {
        public static readonly string MadePlan = "madeplan";
    }

    public struct AA3_ExecuteActionPlanCalypsoBar {
        public static readonly string ExecutedPlan = "executedplan";
    }

    /// <summary>
    /// Single key "removedflamingos".
    /// </summary>
    public struct AA3_GetFlamingosOffStage {
        public static readonly string RemovedFlamingos = "removedflamingos";
    }


    /// <summary>
    /// Single key "grownwakame".
    /// </summary>
    public struct AA3_GrowWakame {
        public static readonly string GrownWakame = "grownwakame";
    }

    /// <summary>
    /// Single key "fixedship".
    /// </summary>
    public struct AA3_FixShipBalthasar {
        public static readonly string FixedShip = "fixedship";
    }

    /// <summary>
    /// "helpedsnowmonkey" here and AA3_BuildIglooForSnowMonkeys' "builtigloo" are separate keys.
    /// </summary>
    public struct AA3_GetSnowMonkeysOut {
        public static readonly string HelpedSnowMonkey = "helpedsnowmonkey";
    }

    public struct AA3_BuildIglooForSnowMonkeys {
        public static readonly string BuiltIgloo = "builtigloo";
    }

    /// <summary>
    /// The field SavedMeercats holds "savedmeercats", wording that differs from the struct name.
    /// </summary>
    public struct AA3_SaveFopstaartjes {
        public static readonly string SavedMeercats = "savedmeercats";
    }

    /// <summary>
    /// "recycledplastic" here and AA3_GetRecycleTools' "gottools" are separate keys.
    /// </summary>
    public struct AA3_RecyclePlastic {
        public static readonly string RecycledPlastic = "recycledplastic";
    }

    public struct AA3_GetRecycleTools {
        public static readonly string GotTools = "gottools";
    }

    /// <summary>
    /// "gotsuit" is the same value as AA1_FindAirtightSuit.GotSuit.
    /// </summary>
    public struct AA3_GetWaterproofSuit {
        public static readonly string GotSuit = "gotsuit";
    }

    /// <summary>
    /// Three keys for the suit parts: "inuithat", "inuitcoat" and "inuitboots".
    /// </summary>
    public struct AA3_GetArcticSuit {
        public static readonly string InuitHat = "inuithat";
        public static readonly string InuitCoat = "inuitcoat";
        public static readonly string InuitBoots = "inuitboots";
    }

    /// <summary>
    /// First AA4 struct. Its single key is "madeglass".
    /// </summary>
    public struct AA4_MakeFarAwayGlass {
        public static readonly string MadeGlass = "madeglass";
    }

    /// <summary>
    /// The field Dry holds "dry".
    /// </summary>
    public struct AA4_GetSpeurneusDry {
        public static readonly string Dry = "dry";
    }

    /// <summary>
    /// Four keys. The field Qulliq holds "qulliq", while the struct name spells the word
    /// differently, so each must be typed as it stands.
    /// </summary>
    public struct AA4_LightQuliq {
        public static readonly string Qulliq = "qulliq";
        public static readonly string CottonGrass = "cottongrass";
        public static readonly string FireBlubber = "fireblubber";
        public static readonly string Firestone = "firestone";
    }

    /// <summary>
    /// Single key "foundsuit".
    /// </summary>
    public struct AA4_FindArcticSuitSpeurneus {
        public static readonly string FoundSuit = "foundsuit";
    }

    /// <summary>
    /// The field GotPie holds "gotpie", distinct from BA1_MakeCandyPie's "deliveredpie".
    /// </summary>
    public struct AA4_CatchThiefs {
        public static readonly string GotPie = "gotpie";
    }

    /// <summary>
    /// Two keys whose numbers are spelled as words in the values too, "ladderone" and "laddertwo",
    /// unlike the digit style of "apple1".
    /// </summary>
    public struct AA4_ConstructBridge {
        public static readonly string LadderOne = "ladderone";
        public static readonly string LadderTwo = "laddertwo";
    }

    /// <summary>
    /// "stopped" is shared with three other structs.
    /// </summary>
    public struct AA4_StopMeltingIce {
        public static readonly string Stopped = "stopped";
    }

    /// <summary>
    /// "helped" is the same value as AA2_HelpBalthasarSleep.Helped.
    /// </summary>
    public struct AA4_GetMickyAndKwickyHome {
        public static readonly string Helped = "helped";
    }

    /// <summary>
    /// Single key "remoteandcanoe".
    /// </summary>
    public struct AA4_GetRemoteAndCanoe {
        public static readonly string RemoteAndCanoe = "remoteandcanoe";
    }

    /// <summary>
    /// Single key "lyrics".
    /// </summary>
    public struct AA4_FindLyricsForSelma {
        public static readonly string Lyrics = "lyrics";
    }

    /// <summary>
    /// The field Saved holds "saved".
    /// </summary>
    public struct AA4_SaveBalthasar {
        public static readonly string Saved = "saved";
    }

    /// <summary>
    /// The field Extracted holds "extracted".
    /// </summary>
    public struct AA4_ExtractAquamarinesFromIce {
        public static readonly string Extracted = "extracted";
    }

    /// <summary>
    /// Single key "formula".
    /// </summary>
    public struct AA4_FindMathematicalFormula {
        public static readonly string Formula = "formula";
    }

    /// <summary>
    /// Single key "colorkey".
    /// </summary>
    public struct AA4_FindColorKeyMonocle {
        public static readonly string ColorKey = "colorkey";
    }

    /// <summary>
    /// First AA5 struct. Its single key is "riverpure".
    /// </summary>
    public struct AA5_PurifyIceRiver {
        public static readonly string RiverPure = "riverpure";
    }

    /// <summary>
    /// The value "gotterramagnatica" is spelled as written here, not as the field name, so building
    /// it from GotTerraMagnetica gives a string that doesn't match.
    /// </summary>
    public struct AA5_GetTerraMagnetica {
        public static readonly string GotTerraMagnetica = "gotterramagnatica";
    }

    /// <summary>
    /// The field ResquedBabyDragon holds "rescuedbabydragon", so again the value, not the name, is
    /// what a string comparison must use.
    /// </summary>
    public struct AA5_RescueBabyDragon {
        public static readonly string ResquedBabyDragon = "rescuedbabydragon";
    }

    /// <summary>
    /// Single key "foundpolpo".
    /// </summary>
    public struct AA5_FindPolpo {
        public static readonly string FoundPolpo = "foundpolpo";
    }

    /// <summary>
    /// Single key "clearedtoxicwaste".
    /// </summary>
    public struct AA5_ClearToxicWaste {
        public static readonly string ClearedToxicWaste = "clearedtoxicwaste";
    }

    /// <summary>
    /// Single key "gotbabyturtlestosea".
    /// </summary>
    public struct AA5_GetBabyTurtlesToSea {
        public static readonly string GotBabyTurtlesToSea = "gotbabyturtlestosea";
    }

    /// <summary>
    /// Single key "questionedmysteriousmonkey".
    /// </summary>
    public struct AA5_QuestionMysteriousMonkey {
        public static readonly string QuestionedMysteriousMonkey = "questionedmysteriousmonkey";
    }


    /// <summary>
    /// Single key "gavenewsong".
    /// </summary>
    public struct AA5_NewSongForHydira {
        public static readonly string GaveNewSong = "gavenewsong";
    }

    /// <summary>
    /// First PA1 struct. "foundkey" is the same value as AA2_FindKeySpybond.FoundKey.
    /// </summary>
    public struct PA1_FindKeyEtcetera {
        public static readonly string FoundKey = "foundkey";
    }






    /// <summary>
    /// Single key "madeinvention".
    /// </summary>
    public struct PA1_YourInvention {
        public static readonly string MadeInvention = "madeinvention";
    }




    /// <summary>
    /// Single key "foundsara".
    /// </summary>
    public struct PA1_FindSara {
        public static readonly string FoundSara = "foundsara";
    }




    /// <summary>
    /// Single key "foundspybond".
    /// </summary>
    public struct PA1_FindSpybond {
        public static readonly string FoundSpybond = "foundspybond";
    }




    /// <summary>
    /// Single key "gottablet".
    /// </summary>
    public struct PA1_GetTabletZola {
        public static readonly string GotTablet = "gottablet";
    }




    /// <summary>
    /// Single key "stoppedtimefreeze".
    /// </summary>
    public struct PA1_StopTimeFreeze {
        public static readonly string StoppedTimeFreeze = "stoppedtimefreeze";
    }




    /// <summary>
    /// Seven part keys, each the field name lowercased. "bed" is shared with
    /// BA3_NurseSickDragon.Bed.
    /// </summary>
    public struct PA1_MakeDreamMachine {
        public static readonly string ChewingGumMachine = "chewinggummachine";
        public static readonly string Chimney = "chimney";
        public static readonly string Handles = "handles";
        public static readonly string Pump = "pump";
        public static readonly string Monitor = "monitor";
        public static readonly string Bed = "bed";
        public static readonly string Bolts = "bolts";
    }




    /// <summary>
    /// Single key "madehackingdevice".
    /// </summary>
    public struct PA1_MakeHackingDevice {
        public static readonly string MadeHackingDevice = "madehackingdevice";
    }




    /// <summary>
    /// Single key "switchedonlycia".
    /// </summary>
    public struct PA1_SwitchOnLycia {
        public static readonly string SwitchedOnLycia = "switchedonlycia";
    }




    /// <summary>
    /// Single key "founddreamsleepers".
    /// </summary>
    public struct PA1_FindDreamSleepers {
        public static readonly string FoundDreamSleepers = "founddreamsleepers";
    }




    /// <summary>
    /// Single key "followedsonglines".
    /// </summary>
    public struct PA1_FollowSongLines {
        public static readonly string FollowedSongLines = "followedsonglines";
    }




    /// <summary>
    /// First PA2 struct. Its single key is "solvedthecase".
    /// </summary>
    public struct PA2_SolveCaseThreateningLetters {
        public static readonly string SolvedTheCase = "solvedthecase";
    }




    /// <summary>
    /// The field Analysed holds "analysed".
    /// </summary>
    public struct PA2_AnalyseWasilango {
        public static readonly string Analysed = "analysed";
    }




    /// <summary>
    /// Three part keys: "scanner", "lockablebox" and "microscopelens".
    /// </summary>
    public struct PA2_BuildCrosswiseScanner {
        public static readonly string Scanner = "scanner";
        public static readonly string Lockablebox = "lockablebox";
        public static readonly string Microscopelens = "microscopelens";
    }




    /// <summary>
    /// The field OpendedGate holds "openedgate", so the value is spelled differently from the name.
    /// </summary>
    public struct PA2_OpenGateMetsaShrine {
        public static readonly string OpendedGate = "openedgate";
    }




    /// <summary>
    /// "stopped" is shared with three other structs.
    /// </summary>
    public struct PA2_StopTimeThiefOne {
        public static readonly string Stopped = "stopped";
    }




    /// <summary>
    /// "dismantled" is also PA4_DismantleTimeThiefTwo.Dismantled.
    /// </summary>
    public struct PA2_DismantleTimeThermosOne {
        public static readonly string Dismantled = "dismantled";
    }




    /// <summary>
    /// "telepolser" is not equal to "introtelepolser", "minitelepolser" or "removedtelepolser",
    /// though each of them contains it.
    /// </summary>
    public struct PA2_GetTelepolserForElov {
        public static readonly string Telepolser = "telepolser";
    }




    /// <summary>
    /// The field Closed holds "closed".
    /// </summary>
    public struct PA2_CloseTimePortal {
        public static readonly string Closed = "closed";
    }




    /// <summary>
    /// Single key "foundserpent".
    /// </summary>
    public struct PA2_FindRainbowSerpent {
        public static readonly string FoundSerpent = "foundserpent";
    }




    /// <summary>
    /// The field Cocktail holds the bare "cocktail". It is not equal to any of the longer cocktail
    /// keys.
    /// </summary>
    public struct PA2_MakeJangwaCocktailDenzell {
        public static readonly string Cocktail = "cocktail";
    }




    /// <summary>
    /// The field Returned holds "returned".
    /// </summary>
    public struct PA2_ReturnOriginalFire {
        public static readonly string Returned = "returned";
    }




    /// <summary>
    /// First PA3 struct. Its single key is "removedtelepolser".
    /// </summary>
    public struct PA3_RemoveTelepolserAlienRudy {
        public static readonly string RemovedTelepolser = "removedtelepolser";
    }




    /// <summary>
    /// The field SolvedPlanetProblem holds "solvedplanetproblem". PA3_KeepFireBurning's
    /// "solvedfireproblem" is a separate key.
    /// </summary>
    public struct PA3_AcceleratePlanet {
        public static readonly string SolvedPlanetProblem = "solvedplanetproblem";
    }




    public struct PA3_KeepFireBurning {
        public static readonly string SolvedFireProblem = "solvedfireproblem";
    }




    /// <summary>
    /// Single key "restoredtimeline".
    /// </summary>
    public struct PA3_RestoreTimeline {
        public static readonly string RestoredTimeline = "restoredtimeline";
    }




    /// <summary>
    /// Single key "convincedkosmon".
    /// </summary>
    public struct PA3_ConvinceKosmon {
        public static readonly string ConvincedKosmon = "convincedkosmon";
    }




    /// <summary>
    /// The field WonGarbageTruckGame holds "wongarbagetruckgame".
    /// </summary>
    public struct PA3_GarbageTruck {
        public static readonly string WonGarbageTruckGame = "wongarbagetruckgame";
    }




    /// <summary>
    /// Single key "madeeldur".
    /// </summary>
    public struct PA3_MakeEldur {
        public static readonly string MadeEldur = "madeeldur";
    }




    /// <summary>
    /// The field SearchedHouse holds "searchedhouse", without the name in the struct.
    /// </summary>
    public struct PA3_SearchKronmanHouse {
        public static readonly string SearchedHouse = "searchedhouse";
    }




    /// <summary>
    /// Single key "testedthreateninglettertwo".
    /// </summary>
    public struct PA3_TestThreateningLetterTwo {
        public static readonly string TestedThreateningLetterTwo = "testedthreateninglettertwo";
    }




    /// <summary>
    /// Single key "tracedtimemachine".
    /// </summary>
    public struct PA3_TraceTimeMachine {
        public static readonly string TracedTimeMachine = "tracedtimemachine";
    }




    /// <summary>
    /// Single key "identifiedmysteriousobject".
    /// </summary>
    public struct PA3_IdentifyMysteriousObject {
        public static readonly string IdentifiedMysteriousObject = "identifiedmysteriousobject";
    }




    /// <summary>
    /// The field TalkedToWolf holds "talkedtowolf".
    /// </summary>
    public struct PA3_ShowDesignTimeMachineToWolf {
        public static readonly string TalkedToWolf = "talkedtowolf";
    }




    /// <summary>
    /// First PA4 struct. "stopped" is the same value as PA2_StopTimeThiefOne.Stopped.
    /// </summary>
    public struct PA4_StopTimeThiefTwo {
        public static readonly string Stopped = "stopped";
    }




    /// <summary>
    /// "dismantled" is the same value as PA2_DismantleTimeThermosOne.Dismantled.
    /// </summary>
    public struct PA4_DismantleTimeThiefTwo {
        public static readonly string Dismantled = "dismantled";
    }




    /// <summary>
    /// Single key "fetchedfather".
    /// </summary>
    public struct PA4_FetchFatherLukeSkywalker {
        public static readonly string FetchedFather = "fetchedfather";
    }




    /// <summary>
    /// Five part keys, each the field name lowercased, e.g. HippoStage becomes "hippostage".
    /// </summary>
    public struct PA4_MakeFireHoopAndStage {
        public static readonly string LuckyFire = "luckyfire";
        public static readonly string Twig = "twig";
        public static readonly string CottonCloth = "cottoncloth";
        public static readonly string HippoStage = "hippostage";
        public static readonly string RedCloth = "redcloth";
    }




    /// <summary>
    /// Eight keys. "hippo" is not equal to "foundhippo", while "lion", "mouse", "horse" and "bear"
    /// repeat values from DA2_OtherDragonGifts and DA4_BirthGift.
    /// </summary>
    public struct PA4_DistributeWaterBags {
        public static readonly string Hippo = "hippo";
        public static readonly string Lion = "lion";
        public static readonly string Mouse = "mouse";
        public static readonly string Horse = "horse";
        public static readonly string Bear = "bear";
        public static readonly string Ape = "ape";
        public static readonly string Max = "max";
        public static readonly string BlackPanther = "blackpanther";
    }




    /// <summary>
    /// The field Destroyed holds "destroyed".
    /// </summary>
    public struct PA4_DestroyTimeTravelMachine {
        public static readonly string Destroyed = "destroyed";
    }




    /// <summary>
    /// This struct and the three other PA4 "Find" structs below all hold the bare value "found", so
    /// only the struct path distinguishes them.
    /// </summary>
    public struct PA4_FindScrewdriverTimeTravelMachine {
        public static readonly string Found = "found";
    }




    public struct PA4_FindStoneOriginalFire {
        public static readonly string Found = "found";
    }




    /// <summary>
    /// Single key "turnedtofire".
    /// </summary>
    public struct PA4_TurnStoneToFire {
        public static readonly string TurnedToFire = "turnedtofire";
    }




    public struct PA4_FindEntranceOrigin {
        public static readonly string Found = "found";
    }




    public struct PA4_FindKeyOriginGate {
        public static readonly string Found = "found";
    }




    /// <summary>
    /// First PA5 struct. Its single key is "constructed".
    /// </summary>
    public struct PA5_ConstructFireStarter {
        public static readonly string Constructed = "constructed";
    }




    /// <summary>
    /// Six one-based keys, "w1" to "w6", where the field suffix and the value digit are the same.
    /// </summary>
    public struct PA5_GetWasilangos {
        public static readonly string Wasilango1 = "w1";
        public static readonly string Wasilango2 = "w2";
        public static readonly string Wasilango3 = "w3";
        public static readonly string Wasilango4 = "w4";
        public static readonly string Wasilango5 = "w5";
        public static readonly string Wasilango6 = "w6";
    }




    /// <summary>
    /// The field StopedTimeThieves holds "stopedtimethieves", spelled the same way as the name.
    /// </summary>
    public struct PA5_StopArmyTimeThieves {
        public static readonly string StopedTimeThieves = "stopedtimethieves";
    }




    /// <summary>
    /// Single key "saidgoodbye".
    /// </summary>
    public struct PA5_SayGoodbye {
        public static readonly string SaidGoodbye = "saidgoodbye";
    }




    /// <summary>
    /// The last struct; its single key is "starteddreamline".
    /// </summary>
    public struct PA5_StartDreamline {
        public static readonly string StartedDreamline = "starteddreamline";
    }
}
