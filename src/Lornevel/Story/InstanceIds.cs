/*
 * Holds the fixed string ids of story instances as static fields, so other code can refer to a
 * field instead of retyping the literal. Three arrays are generated from a prefix plus a running
 * number; every other field is a single string. All fields are static readonly and are set once
 * when the class is initialised; the class has no methods and no changing state. Only the string
 * value is stored, and several values differ from their field names.
 */
using JetBrains.Annotations;
using System.Linq;

namespace Lornevel.Story {
    /// <summary>
    /// A list of static strings detailing the exact ids of instances
    /// </summary>
    [UsedImplicitly]
    public static class InstanceIds {
        
        /// <summary>
        /// Enumerable.Range(1, 7) yields 1 through 7, so the array holds "Mushroom1" to
        /// "Mushroom7". Index 0 is "Mushroom1", so index i holds the id with suffix i + 1, and the
        /// length is 7.
        /// </summary>
        public static readonly string[] MushroomIds = Enumerable.Range(1,7).Select(i=>"Mushroom"+i).ToArray();
        /// <summary>
        /// Six entries, "IncorrectBranch1" to "IncorrectBranch6". The values use the prefix
        /// IncorrectBranch, not the field name, and the single CorrectBranch id further down is
        /// kept outside this array.
        /// </summary>
        public static readonly string[] WrongBranches = Enumerable.Range(1, 6).Select(i => "IncorrectBranch" + i).ToArray();
        /// <summary>
        /// Five entries, "TrashHeap1" to "TrashHeap5". Changing the count passed to Range changes
        /// the array length and the highest suffix together.
        /// </summary>
        public static readonly string[] TrashHeaps = Enumerable.Range(1,5).Select(i=>"TrashHeap"+i).ToArray();
        /// <summary>
        /// Each id from here on is a single static readonly string rather than a const. It is read
        /// at run time, so it cannot be used where C# needs a compile-time constant, such as a
        /// switch case label, an attribute argument or a default parameter value.
        /// </summary>
        public static readonly string DA1FirstAlmond = "DA1FirstAlmond";
        public static readonly string DA1BuyMultipleAlmond = "DA1BuyMultipleAlmond";
        public static readonly string Kosmon = "Kosmon";
        public static readonly string Backpack = "Backpack";
        public static readonly string MadameQ = "MadameQ";
        public static readonly string Speurneus = "Speurneus";
        public static readonly string HapHamster = "HapHamster";
        public static readonly string Shop = "Shop";
        public static readonly string WateringCan  = "WateringCan";
        public static readonly string Miniscoop  = "Miniscoop";
        public static readonly string Butterflies  = "Butterflies";
        public static readonly string Esmeralda  = "Esmeralda";
        public static readonly string ThroatPills = "ThroatPills";
        public static readonly string AlarmClock1 = "AlarmClock1";
        public static readonly string QBeeLeader = "QBeeLeader";
        public static readonly string QSheepMale = "QSheepMale";
        public static readonly string QSheepFemale = "QSheepFemale";
        public static readonly string QCrocodileLeader = "QCrocodileLeader";
        public static readonly string QDog = "QDog";
        public static readonly string QPigeon = "QPigeon";
        public static readonly string SadMonkey = "SadMonkey";
        public static readonly string Penguin = "Penguin";
        /// <summary>
        /// The field name is singular, but the value is "GigaBalloons" with a trailing s; code
        /// matching by string sees only the value.
        /// </summary>
        public static readonly string GigaBalloon = "GigaBalloons";
        public static readonly string BA1Beehive = "BA1Beehive";
        public static readonly string SpectrumParfume = "SpectrumParfume";
        public static readonly string PlukPluim = "PlukPluim";
        public static readonly string EarringEsmeralda = "EarringEsmeralda";
        public static readonly string MagentaMushroom = "MagentaMushroom";
        public static readonly string SweetLongPowder = "SweetLongPowder";
        public static readonly string LubricatingOil = "LubricatingOil";
        public static readonly string ChordOil = "ChordOil";
        public static readonly string Tin = "Tin";
        public static readonly string CorrectBranch = "CorrectBranch";
        public static readonly string GoblinSalad = "GoblinSalad";
        public static readonly string LunaMagnifyingGlass = "LunaMagnifyingGlass";
        public static readonly string VanjewelsteCement = "VanjewelsteCement";
        public static readonly string SunFlowerPit = "SunFlowerPit";
        public static readonly string FunnyNuts = "FunnyNuts";
        public static readonly string BluePrint = "BluePrint";
        public static readonly string Swingset = "Swingset";
        public static readonly string RecipeBriBraBread = "RecipeBriBraBread";
        /// <summary>
        /// Book values carry a lowercase "book_" prefix, while the field names spell it Book, Book_
        /// or leave it out. Match on the value shown, not on the field name.
        /// </summary>
        public static readonly string BookInTheHorn = "book_InTheHorn";
        /// <summary>
        /// The value is "FoamBallEggs", with a capital B and a plural, unlike the field name.
        /// </summary>
        public static readonly string FoamballEgg = "FoamBallEggs";
        public static readonly string RainbowGlasses = "RainbowGlasses";
        public static readonly string Kettle = "Kettle";
        public static readonly string Micky = "Micky";
        public static readonly string WinterSoap = "WinterSoap";
        public static readonly string SpybondCouch = "SpybondCouch";
        public static readonly string DragonSawdust = "DragonSawdust";
        public static readonly string InterviewList = "InterviewList";
        public static readonly string PMDBag = "PMDBag";
        public static readonly string GarbageBag = "GarbageBag";
        public static readonly string LifeElixir = "LifeElixir";
        public static readonly string ElfDust = "ElfDust";
        public static readonly string HoneyPot = "HoneyPot";
        public static readonly string ScrewOfVitality = "ScrewOfVitality";
        public static readonly string CertificateBoomenie = "CertificateBoomenie";
        public static readonly string EmptyHoneyPot = "EmptyHoneyPot";
        public static readonly string MessagesList = "MessagesList";
        public static readonly string Melia = "Melia";
        public static readonly string Tomte = "Tomte";
        public static readonly string Tarcis = "Tarcis";
        public static readonly string ForestCowFemale = "ForestCowFemale";
        public static readonly string SnipVerkouden = "SnipVerkouden";
        public static readonly string Korbin = "Korbin";
        public static readonly string Napea = "Napea";
        public static readonly string ShopAlmond = "ShopAlmond";
        public static readonly string ForestCowSearchBoard = "ForestCowSearchBoard";
        public static readonly string BusyBeeSearchBoard = "BusyBeeSearchBoard";
        public static readonly string EsmeraldaSearchBoard = "EsmeraldaSearchBoard";
        public static readonly string KorbinSearchBoard = "KorbinSearchBoard";
        public static readonly string LazyBeeSearchBoard = "LazyBeeSearchBoard";
        public static readonly string MeliaSearchBoard = "MeliaSearchBoard";
        public static readonly string SnipSearchBoard = "SnipSearchBoard";
        public static readonly string TomteSearchBoard = "TomteSearchBoard";
        public static readonly string ElixirMachine = "ElixirMachine";
        public static readonly string Kwicky = "Kwicky";
        public static readonly string Book_MoonstoneCultivation = "book_MoonstoneCultivation";
        public static readonly string Book_TravelThroughTime = "book_TravelThroughTime";
        public static readonly string Book_PINCodes = "book_PINCodes";
        public static readonly string BusyBee = "BusyBee";
        public static readonly string LazyBee = "LazyBee";
        /// <summary>
        /// The value "book_GoudkoortsSolution" shares no wording with the field name, so searching
        /// the code for the value will not lead to this field by its name.
        /// </summary>
        public static readonly string BookGoldfever = "book_GoudkoortsSolution";
        public static readonly string BookShrink = "book_Shrink";
        public static readonly string BookGrimoire = "book_Grimoire";
        public static readonly string KosmonsFireProofSuit = "KosmonsFireProofSuit";
        public static readonly string KosmonsSuitOne = "KosmonsSuitOne";
        public static readonly string KosmonsSuitTwo = "KosmonsSuitTwo";
        public static readonly string KosmonsSuitThree = "KosmonsSuitThree";
        public static readonly string BookFixOmnimaat = "book_FixOmnimaat";
        public static readonly string BurningHouseAlfie = "BurningHouseAlfie";
        /// <summary>
        /// The eight trinket field names end in digits, but their values spell the number out, so
        /// Trinket1 holds "TrinketOne". Unlike the generated arrays at the top, these cannot be
        /// walked by index.
        /// </summary>
        public static readonly string Trinket1 = "TrinketOne";
        public static readonly string Trinket2 = "TrinketTwo";
        public static readonly string Trinket3 = "TrinketThree";
        public static readonly string Trinket4 = "TrinketFour";
        public static readonly string Trinket5 = "TrinketFive";
        public static readonly string Trinket6 = "TrinketSix";
        public static readonly string Trinket7 = "TrinketSeven";
        public static readonly string Trinket8 = "TrinketEight";
        public static readonly string KeySpybond = "KeySpybond";
        public static readonly string Harp = "Harp";
        public static readonly string LetterFromBalthasar = "LetterFromBalthasar";
        /// <summary>
        /// Four colour key ids, numbered in words from One to Four in both field name and value.
        /// </summary>
        public static readonly string ColorKeyOne = "ColorKeyOne";
        public static readonly string ColorKeyTwo = "ColorKeyTwo";
        public static readonly string ColorKeyThree = "ColorKeyThree";
        public static readonly string ColorKeyFour = "ColorKeyFour";
        public static readonly string RecipeHorriblePotion = "RecipeHorriblePotion";
        public static readonly string Book_CatchingSnakes = "book_CatchingSnakes";
        public static readonly string TrinketDepositSpot = "TrinketDepositSpot";
        public static readonly string KosmonMask = "KosmonMask";
        /// <summary>
        /// Three ids that differ only in their spelled-out number suffix.
        /// </summary>
        public static readonly string FopstaartjeOne = "FopstaartjeOne";
        public static readonly string FopstaartjeTwo = "FopstaartjeTwo";
        public static readonly string FopstaartjeThree = "FopstaartjeThree";
        public static readonly string Igloo = "Igloo";
        /// <summary>
        /// Four frog ids come first, then four ids whose values are the same stems without Frog,
        /// from Contrabas to Ghaita. Each one is its own separate string.
        /// </summary>
        public static readonly string ContrabasFrog = "ContrabasFrog";
        public static readonly string BagpipeFrog = "BagpipeFrog";
        public static readonly string TubaFrog = "TubaFrog";
        public static readonly string GhaitaFrog = "GhaitaFrog";
        public static readonly string Contrabas = "Contrabas";
        public static readonly string Bagpipe = "Bagpipe";
        public static readonly string Tuba = "Tuba";
        public static readonly string Ghaita = "Ghaita";
        /// <summary>
        /// Three puzzle piece ids, numbered in words.
        /// </summary>
        public static readonly string PuzzlePieceOne = "PuzzlePieceOne";
        public static readonly string PuzzlePieceTwo = "PuzzlePieceTwo";
        public static readonly string PuzzlePieceThree = "PuzzlePieceThree";
        public static readonly string KeyEtcetera = "KeyEtcetera";
        public static readonly string TabletZola = "TabletZola";
        public static readonly string BlueprintDreamMachine = "BlueprintDreamMachine";
        public static readonly string DreamMachineChimney = "DreamMachineChimney";
        public static readonly string DreamMachineChewingGumMachine = "DreamMachineChewingGumMachine";
        public static readonly string DreamMachinePump = "DreamMachinePump";
        public static readonly string DreamMachineHandles = "DreamMachineHandles";
        public static readonly string DreamMachineMonitor = "DreamMachineMonitor";
        public static readonly string DreamMachineBed = "DreamMachineBed";
        /// <summary>
        /// Seven screwdriver ids numbered One to Seven, followed by ScrewdriverTimeTravelMachine,
        /// which keeps the prefix without a number.
        /// </summary>
        public static readonly string ScrewdriverOne = "ScrewdriverOne";
        public static readonly string ScrewdriverTwo = "ScrewdriverTwo";
        public static readonly string ScrewdriverThree = "ScrewdriverThree";
        public static readonly string ScrewdriverFour = "ScrewdriverFour";
        public static readonly string ScrewdriverFive = "ScrewdriverFive";
        public static readonly string ScrewdriverSix = "ScrewdriverSix";
        public static readonly string ScrewdriverSeven = "ScrewdriverSeven";
        public static readonly string ScrewdriverTimeTravelMachine = "ScrewdriverTimeTravelMachine";
        /// <summary>
        /// KeyOriginGate stands apart from the five WrongKey ids that follow, which are numbered
        /// One to Five in words.
        /// </summary>
        public static readonly string KeyOriginGate = "KeyOriginGate";
        public static readonly string WrongKeyOne = "WrongKeyOne";
        public static readonly string WrongKeyTwo = "WrongKeyTwo";
        public static readonly string WrongKeyThree = "WrongKeyThree";
        public static readonly string WrongKeyFour = "WrongKeyFour";
        public static readonly string WrongKeyFive = "WrongKeyFive";
        /// <summary>
        /// HippoStage is the last id. Any id added after it needs a value no other field uses,
        /// because two fields with the same value cannot be told apart by their string.
        /// </summary>
        public static readonly string HippoStage = "HippoStage";
    }
}
