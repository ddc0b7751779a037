/// <summary>
/// Holds over a thousand string keys as public static read-only fields, one field per key; the
/// class name calls them dialog names. Other code names a key through a field here instead of
/// retyping its text. There are no methods, constructors or instance fields. Every field is set
/// from a string literal during type initialization and none refers to another, so the order of
/// declarations never changes a value. After the first group, each value starts with a capital
/// letter, an underscore and an act tag such as "A1", and the field name usually drops the first
/// one or two of those underscores.
/// </summary>
public class DialogNames
{
    //Act 0
    public static readonly string IntroKosmon = "IntroKosmon";
    public static readonly string IntroMadameQ = "IntroMadameQ";
    /// <summary>
    /// The text "Sp0rn0s" is spelled with the digit zero in both places, here and in IntroSp0rn0s
    /// two lines below. A key typed with the letter O is a different string under ordinal
    /// comparison, which is the default for string equality and for string-keyed dictionaries, so
    /// it would match neither field.
    /// </summary>
    public static readonly string IntroTelepolserRoomsAndSp0rn0s = "IntroTelepolserRoomsAndSp0rn0s";
    public static readonly string IntroMonocle = "IntroMonocle";
    public static readonly string IntroSp0rn0s = "IntroSp0rn0s";
    public static readonly string Boomenie = "Boomenie";
    public static readonly string AboutKwetons = "AboutKwetons";
    /// <summary>
    /// The trailing digit is part of the key, and its partner FamousGrandfather2 holds
    /// "FamousGrandfather2". Because Act 0 values have no prefix, building the text as
    /// "FamousGrandfather" + 2 gives exactly that partner's value. The same construction does not
    /// work for the prefixed groups further down, where the act tag comes first.
    /// </summary>
    public static readonly string FamousGrandfather1 = "FamousGrandfather1";
    public static readonly string AboutDragonsAndClothes = "AboutDragonsAndClothes";
    public static readonly string MonocleNeedsHelp = "MonocleNeedsHelp";
    public static readonly string MonocleGetsLoose = "MonocleGetsLoose";
    public static readonly string Refectorium = "Refectorium";
    /// <summary>
    /// This value has no act tag, so it cannot equal any later PIN-code key such as
    /// "V_A3_MQPINCodeDone" or "A_A1_KosmonAsksPINCode". Every later value begins with a letter, an
    /// underscore and "A" plus a digit, and "PINCodes" has none of these.
    /// </summary>
    public static readonly string PINCodes = "PINCodes";
    public static readonly string SearchingForMonocle = "SearchingForMonocle";
    public static readonly string Quiz = "Quiz";
    public static readonly string IntroOculientje = "IntroOculientje";
    public static readonly string RobotsInLove = "RobotsInLove";
    public static readonly string FamousGrandfather2 = "FamousGrandfather2";
    /// <summary>
    /// This is the last unprefixed key. Later values such as
    /// "A_A1_PolpoGivesQuestSolveMysteryAquarie" and "A_A1_MQGivesQuestFeedDragonAquarie" end in
    /// the same word. A test such as value.EndsWith("Aquarie") would therefore match those keys as
    /// well as this one, so code that means this key should compare the whole value.
    /// </summary>
    public static readonly string Aquarie = "Aquarie";
    
    //Act 1
    public static readonly string DA1M1_VoederVerrekijkerMissie = "D_A1_M1_VoederVerrekijkerMissie";
    public static readonly string DA1M1_2_WatLustenApenHap = "D_A1_M1_2_WatLustenApenHap";
    public static readonly string DA1M1_3_ReceptBananentaart = "D_A1_M1_3_ReceptBananentaart";
    /// <summary>
    /// The numbering after M1 goes three levels deep here ("3_1_1"), and those inner underscores
    /// stay in both the field name and the value. Only the two front underscores are removed. To
    /// get this field's value, replace the leading "DA1M1_" of the field name with "D_A1_M1_".
    /// </summary>
    public static readonly string DA1M1_3_1_1_AfrekenenHapUseIcon = "D_A1_M1_3_1_1_AfrekenenHapUseIcon";
    public static readonly string DA1M1_3_1_1_OpladenMonocle = "D_A1_M1_3_1_1_OpladenMonocle";
    public static readonly string DA1M1_3_2_HapZaklampVoorraad = "D_A1_M1_3_2_HapZaklampVoorraad";
    /// <summary>
    /// This key and the one on the next line differ only in the word before "UseIconOpAap". An
    /// EndsWith or Contains test on "UseIconOpAap" matches both, so code that must tell them apart
    /// has to compare the full value or use the fields directly.
    /// </summary>
    public static readonly string DA1M1_GeenUseIconOpAap = "D_A1_M1_GeenUseIconOpAap";
    public static readonly string DA1M1_WelUseIconOpAap = "D_A1_M1_WelUseIconOpAap";
    /// <summary>
    /// This is the first of five keys in a row that end in "FeedbackUseIcon" and differ only in the
    /// middle word. Three of those middle words end in "Taart", so Contains("TaartFeedbackUseIcon")
    /// matches those three but not this one. Keys are grouped only by shared text like this; the
    /// class gives them no other structure.
    /// </summary>
    public static readonly string DA1M1_AnderVoedselFeedbackUseIcon = "D_A1_M1_AnderVoedselFeedbackUseIcon";
    public static readonly string DA1M1_FoutReceptTaartFeedbackUseIcon = "D_A1_M1_FoutReceptTaartFeedbackUseIcon";
    public static readonly string DA1M1_VuurwerkTaartFeedbackUseIcon = "D_A1_M1_VuurwerkTaartFeedbackUseIcon";
    public static readonly string DA1M1_NietGenoegGoedeTaartFeedbackUseIcon = "D_A1_M1_NietGenoegGoedeTaartFeedbackUseIcon";
    public static readonly string DA1M1_FavorieteToppingTaartFeedbackUseIcon = "D_A1_M1_FavorieteToppingTaartFeedbackUseIcon";
    public static readonly string DA1M1_EsmeraldaFeedbackAmandelnootjes = "D_A1_M1_EsmeraldaFeedbackAmandelnootjes";
    
    //Act 2
    public static readonly string DA2INTRO_WelkomSpeler = "D_A2_INTRO_WelkomSpeler";
    public static readonly string DA2M1_RingMissie = "D_A2_M1_RingMissie";
    public static readonly string DA2M2_KosmonNodigtUitUseIconGust = "D_A2_M2_KosmonNodigtUitUseIconGust";
    public static readonly string DA2M2_1_1_GorillasKochtenTutje = "D_A2_M2_1_1_GorillasKochtenTutje";
    public static readonly string DA2M3_BerenWillenVuur = "D_A2_M3_BerenWillenVuur";
    public static readonly string DA2M3_BerenDankVoorVuur = "D_A2_M3_BerenDankVoorVuur";
    /// <summary>
    /// This is the first of nine keys in a row that share the frame "D_A2_M1_1_Heeft…Ring" and
    /// differ only in the animal word. Code that fills the gap with a word, for example
    /// string.Format("D_A2_M1_1_Heeft{0}Ring", "Zebra"), gives "D_A2_M1_1_HeeftZebraRing", which
    /// matches the field for that animal exactly.
    /// </summary>
    public static readonly string DA2M1_1_HeeftNijlPaardRing = "D_A2_M1_1_HeeftNijlPaardRing";
    public static readonly string DA2M1_1_HeeftKrokoRing = "D_A2_M1_1_HeeftKrokoRing";
    public static readonly string DA2M1_1_HeeftLeeuwRing = "D_A2_M1_1_HeeftLeeuwRing";
    public static readonly string DA2M1_1_HeeftNeushoornRing = "D_A2_M1_1_HeeftNeushoornRing";
    public static readonly string DA2M1_1_HeeftBeerRing = "D_A2_M1_1_HeeftBeerRing";
    public static readonly string DA2M1_1_HeeftZebraRing = "D_A2_M1_1_HeeftZebraRing";
    public static readonly string DA2M1_1_HeeftStruisvogelRing = "D_A2_M1_1_HeeftStruisvogelRing";
    public static readonly string DA2M1_1_HeeftPaardRing = "D_A2_M1_1_HeeftPaardRing";
    public static readonly string DA2M1_1_HeeftUilRing = "D_A2_M1_1_HeeftUilRing";
    /// <summary>
    /// This key adds a fourth numbering level ("M1_1_1") and puts the animal word before the verb.
    /// It therefore does not fit the "Heeft…Ring" frame of the nine keys above, and filling that
    /// frame with any word cannot produce it. Only this field, or its exact text, reaches this
    /// value.
    /// </summary>
    public static readonly string DA2M1_1_1_SlangenHebbenRing = "D_A2_M1_1_1_SlangenHebbenRing";
    /// <summary>
    /// This is the first of three keys that end in "OverNeel". They use the number M4, while the
    /// next three Neel keys use M5. Contains("Neel") matches all six, so code that needs only one
    /// of the two sets should test for the number segment "M4_" or "M5_" as well.
    /// </summary>
    public static readonly string DA2M4_NijlpaardenOverNeel = "D_A2_M4_NijlpaardenOverNeel";
    public static readonly string DA2M4_PaardOverNeel = "D_A2_M4_PaardOverNeel";
    public static readonly string DA2M4_ZebraOverNeel = "D_A2_M4_ZebraOverNeel";
    public static readonly string DA2M5_HelpNeelStokstaartjes = "D_A2_M5_HelpNeelStokstaartjes";
    public static readonly string DA2M5_NeelBedankt = "D_A2_M5_NeelBedankt";
    public static readonly string DA2M5_NeelCadeauFotoCheck = "D_A2_M5_NeelCadeauFotoCheck";
    /// <summary>
    /// This key and GorillasKochtenTutje higher up share the numbering "M2_1", yet they sit about
    /// twenty lines apart. Declaration order follows neither the numbers nor the alphabet, so keys
    /// cannot be located by position. Each lookup goes through its field name or its full text.
    /// </summary>
    public static readonly string DA2M2_1_EsmeraldaFirst = "D_A2_M2_1_EsmeraldaFirst";
    public static readonly string DA2M2_1_EsmeraldaKoopCadeau = "D_A2_M2_1_EsmeraldaKoopCadeau";

    //Act 3
    public static readonly string DA3_OeiHijKomtUitFopjesland = "D_A3_OeiHijKomtUitFopjesland";
    public static readonly string DA3_GatekeepingFlamingo = "D_A3_GatekeepingFlamingo";
    public static readonly string DA3_Arend = "D_A3_Arend";
    /// <summary>
    /// The bare key "D_A3_Taartflamingo" is a prefix of the next line's
    /// "D_A3_TaartflamingoUseIcon", and the same holds for Tijger and TijgerUseIcon further down. A
    /// StartsWith test on a bare value therefore matches its UseIcon form too, so exact equality is
    /// needed to tell the pair apart.
    /// </summary>
    public static readonly string DA3_Taartflamingo = "D_A3_Taartflamingo";
    public static readonly string DA3_TaartflamingoUseIcon = "D_A3_TaartflamingoUseIcon";
    public static readonly string DA3_VuurpepersHap = "D_A3_VuurpepersHap";
    public static readonly string DA3_PauwenProbleem = "D_A3_PauwenProbleem";
    public static readonly string DA3_RegenboogVerfDone = "D_A3_RegenboogVerfDone";
    /// <summary>
    /// At six characters, "D_A3_Q" is the shortest value in the D groups. No other D_A3_ value in
    /// this class has Q as its next letter, so StartsWith("D_A3_Q") matches only this key. Adding
    /// another Act 3 D key whose name begins with Q would change that.
    /// </summary>
    public static readonly string DA3_Q = "D_A3_Q";
    public static readonly string DA3_Krokodil = "D_A3_Krokodil";
    public static readonly string DA3_Kikkers = "D_A3_Kikkers";
    public static readonly string DA3_Panda = "D_A3_Panda";
    public static readonly string DA3_Nijlpaard = "D_A3_Nijlpaard";
    public static readonly string DA3_Kangoeroe = "D_A3_Kangoeroe";
    public static readonly string DA3_Tijger = "D_A3_Tijger";
    public static readonly string DA3_TijgerUseIcon = "D_A3_TijgerUseIcon";
    public static readonly string DA3_RegenboogverfIsChillGast = "D_A3_RegenboogverfIsChillGast";
    public static readonly string DA3_GeschenkPapierTriangel = "D_A3_GeschenkPapierTriangel";
    public static readonly string DA3_EzelPaarseVerfUseIcon = "D_A3_EzelPaarseVerfUseIcon";
    /// <summary>
    /// This is the first of four keys that start with "D_A3_Eenhoorn". "First" and the three later
    /// endings do not share a common suffix, so StartsWith("D_A3_Eenhoorn") is the only text test
    /// that covers all four. The Bonus Act 2 values hold other Eenhoorn keys under the "B_A2_"
    /// prefix, and this test does not match them.
    /// </summary>
    public static readonly string DA3_EenhoornFirst = "D_A3_EenhoornFirst";
    public static readonly string DA3_EenhoornPaarsKaartje = "D_A3_EenhoornPaarsKaartje";
    public static readonly string DA3_EenhoornRegenboogverfRit = "D_A3_EenhoornRegenboogverfRit";
    public static readonly string DA3_EenhoornGeefToverballen = "D_A3_EenhoornGeefToverballen";
    public static readonly string DA3_UseIconRegenboogverf = "D_A3_UseIconRegenboogverf";
    /// <summary>
    /// This key and the next sit under the D Act 3 heading, but their values start with "B_A3_",
    /// like the Bonus Act 3 keys further down. The heading comments have no effect on the code. A
    /// key belongs to a group by the letter in its value, so a filter on "B_A3_" includes these two
    /// and a filter on "D_A3_" leaves them out.
    /// </summary>
    public static readonly string BA3_KorbinFeedbackNooitjes = "B_A3_KorbinFeedbackNooitjes";
    public static readonly string BA3_KorbinUseIconVMN = "B_A3_KorbinUseIconVMN";
    
    //Act 4
    public static readonly string DA4_Draken = "D_A4_Draken";
    /// <summary>
    /// The field name ends in "_opgeleverd", but the value ends at "D_A4_Sneeuwballen". This value
    /// is also a prefix of DA4_Sneeuwballen_niet_opgeleverd's value, "D_A4_Sneeuwballen MINIGAME
    /// niet opgeleverd". So StartsWith("D_A4_Sneeuwballen") matches both keys, and only exact
    /// equality separates them.
    /// </summary>
    public static readonly string DA4_Sneeuwballen_opgeleverd = "D_A4_Sneeuwballen";
    public static readonly string DA4_MemoOlifant = "D_A4_MemoOlifant";
    public static readonly string DA4_Lama = "D_A4_Lama";
    public static readonly string DA4_Kamelen = "D_A4_Kamelen";
    public static readonly string DA4_Leeuw = "D_A4_Leeuw";
    /// <summary>
    /// Here the animal is spelled "Ijsbeer" with a lowercase b, while DA4_IjsBeer holds
    /// "D_A4_IjsBeer" with a capital B. Under the default ordinal, case-sensitive comparison,
    /// StartsWith("D_A4_IjsBeer") matches none of the Ijsbeer…UseIcon keys, and
    /// StartsWith("D_A4_Ijsbeer") misses the bare key.
    /// </summary>
    public static readonly string DA4_IjsbeerUseIconHoning = "D_A4_IjsbeerUseIconHoning";
    public static readonly string DA4_Miereneter = "D_A4_Miereneter";
    public static readonly string DA4_Luipaard = "D_A4_Luipaard";
    public static readonly string DA4_Condor = "D_A4_Condor";
    public static readonly string DA4_Uilen = "D_A4_Uilen";
    public static readonly string DA4_Pinguins = "D_A4_Pinguins";
    /// <summary>
    /// Contains("SuikerUseIcon") matches twelve values in this act: this key, the Leeuw and
    /// Luipaard ones below, and the nine from Condor to Ijsbeer near the end of the group.
    /// DA4_OlifantUseIconSugar is not among them, because its value spells the word "Sugar" and
    /// puts it after "UseIcon". DA4_BijenUseIcon has no sugar word at all.
    /// </summary>
    public static readonly string DA4_SuikerUseIcon = "D_A4_SuikerUseIcon";
    public static readonly string DA4_IjsBeer = "D_A4_IjsBeer";
    public static readonly string DA4_LeeuwSuikerUseIcon = "D_A4_LeeuwSuikerUseIcon";
    public static readonly string DA4_LuipaardSuikerUseIcon = "D_A4_LuipaardSuikerUseIcon";
    public static readonly string DA4_OlifantUseIconSugar = "D_A4_OlifantUseIconSugar";
    /// <summary>
    /// Three keys in a row end in "UseIconVerf", "UseIconCamou" and "UseIconPantoffels". The
    /// Olifant keys alone use three different endings in this group, so to collect every key for
    /// one animal you need StartsWith("D_A4_Olifant"), not a match on the ending.
    /// </summary>
    public static readonly string DA4_IjsbeerUseIconVerf = "D_A4_IjsbeerUseIconVerf";
    public static readonly string DA4_LeeuwUseIconVerf = "D_A4_LeeuwUseIconVerf";
    public static readonly string DA4_OlifantUseIconCamou = "D_A4_OlifantUseIconCamou";
    public static readonly string DA4_OlifantUseIconPantoffels = "D_A4_OlifantUseIconPantoffels";
    public static readonly string DA4_Bijen = "D_A4_Bijen";
    /// <summary>
    /// The animal word is "Muizen" on this line and the next, but "Muis" in DA4_MuisSuikerUseIcon.
    /// StartsWith("D_A4_Muizen") therefore misses the sugar key, while StartsWith("D_A4_Mui")
    /// matches all three.
    /// </summary>
    public static readonly string DA4_Muizen = "D_A4_Muizen";
    public static readonly string DA4_MuizenUseIconVanille = "D_A4_MuizenUseIconVanille";
    public static readonly string DA4_Esmeralda = "D_A4_Esmeralda";
    public static readonly string DA4_MadameQ = "D_A4_MadameQ";
    /// <summary>
    /// This value contains spaces and an all-capital word, unlike the other values in the group.
    /// Code that splits a key on whitespace, or uses it as a file or asset name where spaces
    /// matter, sees three extra pieces: the text splits on spaces into "D_A4_Sneeuwballen",
    /// "MINIGAME", "niet" and "opgeleverd".
    /// </summary>
    public static readonly string DA4_Sneeuwballen_niet_opgeleverd = "D_A4_Sneeuwballen MINIGAME niet opgeleverd";
    public static readonly string DA4_UseIconSchatkist = "D_A4_UseIconSchatkist";
    public static readonly string DA4_CondorSuikerUseIcon = "D_A4_CondorSuikerUseIcon";
    public static readonly string DA4_BijenUseIcon = "D_A4_BijenUseIcon";
    public static readonly string DA4_KamelenSuikerUseIcon = "D_A4_KamelenSuikerUseIcon";
    public static readonly string DA4_LamaSuikerUseIcon = "D_A4_LamaSuikerUseIcon";
    public static readonly string DA4_MiereneterSuikerUseIcon = "D_A4_MiereneterSuikerUseIcon";
    public static readonly string DA4_MuisSuikerUseIcon = "D_A4_MuisSuikerUseIcon";
    public static readonly string DA4_PapegaaienSuikerUseIcon = "D_A4_PapegaaienSuikerUseIcon";
    public static readonly string DA4_PinguinSuikerUseIcon = "D_A4_PinguinSuikerUseIcon";
    public static readonly string DA4_UilSuikerUseIcon = "D_A4_UilSuikerUseIcon";
    public static readonly string DA4_IjsbeerSuikerUseIcon = "D_A4_IjsbeerSuikerUseIcon";

    //Act 5
    public static readonly string DA5_OpperbijnaatjeGeeftMissieRood = "D_A5_OpperbijnaatjeGeeftMissieRood";
    public static readonly string DA5_UseIconRodeVerf = "D_A5_UseIconRodeVerf";
    public static readonly string DA5_OpperbijnaatjeGeeftMissiePaars = "D_A5_OpperbijnaatjeGeeftMissiePaars";
    public static readonly string DA5_UseIconPaarseVerf = "D_A5_UseIconPaarseVerf";
    public static readonly string DA5_OpperbijnaatjeGeeftMissieBlauw = "D_A5_OpperbijnaatjeGeeftMissieBlauw";
    public static readonly string DA5_UseIconBlauweVerf = "D_A5_UseIconBlauweVerf";
    /// <summary>
    /// This is the first of four "Ontmoeting" keys in a row. Each ends in a single name word with
    /// no shared suffix, so StartsWith("D_A5_Ontmoeting") is the one text test that finds all four.
    /// </summary>
    public static readonly string DA5_OntmoetingMrEnMevrNijlschaap = "D_A5_OntmoetingMrEnMevrNijlschaap";
    public static readonly string DA5_OntmoetingKoekoedil = "D_A5_OntmoetingKoekoedil";
    public static readonly string DA5_OntmoetingFlapoorzwondje = "D_A5_OntmoetingFlapoorzwondje";
    public static readonly string DA5_OntmoetingSnorduif = "D_A5_OntmoetingSnorduif";
    /// <summary>
    /// This is one of the few values with an underscore in the middle of its name part.
    /// "D_A5_DealSpeurneus_SubmissieWaterballonnen".Split('_') gives four pieces, where
    /// "D_A5_SubmissieWaterballonnen" two lines below gives three. Code that takes the piece at
    /// index 2 as the name gets only "DealSpeurneus" here.
    /// </summary>
    public static readonly string DA5_DealSpeurneus_SubmissieWaterballonnen = "D_A5_DealSpeurneus_SubmissieWaterballonnen";
    public static readonly string DA5_NoodzaakVerrekijker = "D_A5_NoodzaakVerrekijker";
    public static readonly string DA5_SubmissieWaterballonnen = "D_A5_SubmissieWaterballonnen";
    public static readonly string DA5_MQStrengEnVraagVerrekijker = "D_A5_MQStrengEnVraagVerrekijker";
    /// <summary>
    /// These three UseIcon keys end in Foto, Verrekijker and Rapport. DA5_NoodzaakVerrekijker and
    /// DA5_MQStrengEnVraagVerrekijker above also contain "Verrekijker", so Contains("Verrekijker")
    /// matches three Act 5 keys, while Contains("UseIconVerrekijker") matches only the one below.
    /// </summary>
    public static readonly string DA5_UseIconFoto = "D_A5_UseIconFoto";
    public static readonly string DA5_UseIconVerrekijker = "D_A5_UseIconVerrekijker";
    public static readonly string DA5_UseIconRapport = "D_A5_UseIconRapport";
    public static readonly string DA5_PinguinGeeftMissie = "D_A5_PinguinGeeftMissie";

    //Bonus Act 1
    public static readonly string BA1_KosmonGeeftMissie = "B_A1_KosmonGeeftMissie";
    public static readonly string BA1_SpeurneusGeeftMissie = "B_A1_SpeurneusGeeftMissie";
    public static readonly string BA1_MQRecept = "B_A1_MQRecept";
    public static readonly string BA1_HapHamsterRecept = "B_A1_HapHamsterRecept";
    /// <summary>
    /// "B_A1_UseIconSnoepjestaart" and "B_A1_UseIconGeenSnoepjestaart" further down share
    /// everything except the inserted word "Geen". EndsWith("Snoepjestaart") matches both, so only
    /// full equality picks out this one.
    /// </summary>
    public static readonly string BA1_UseIconSnoepjestaart = "B_A1_UseIconSnoepjestaart";
    public static readonly string BA1_ZwermVlindersGeeftMissie = "B_A1_ZwermVlindersGeeftMissie";
    public static readonly string BA1_EsmeraldaGeeftMissie = "B_A1_EsmeraldaGeeftMissie";
    public static readonly string BA1_SpeurneusUseIconKeelpastilles = "B_A1_SpeurneusUseIconKeelpastilles";
    public static readonly string BA1_ZwermVlinderMagenta = "B_A1_ZwermVlinderMagenta";
    public static readonly string BA1_KorbinGeeftMissie = "B_A1_KorbinGeeftMissie";
    public static readonly string BA1_TomteGeeftMissie = "B_A1_TomteGeeftMissie";
    public static readonly string BA1_MonoclePaddenstoel = "B_A1_MonoclePaddenstoel";
    /// <summary>
    /// The value "B_A1_TomteUseIconPaddenstoelen" is not a prefix of
    /// "B_A1_TomteUseIconNietAllePaddenstoelen" lower in the group, because "Niet" comes before
    /// "Paddenstoelen" there. StartsWith separates the two, but EndsWith("Paddenstoelen") matches
    /// both, as well as "B_A1_MonoclePaddenstoel" without its final "en".
    /// </summary>
    public static readonly string BA1_TomteUseIconPaddenstoelen = "B_A1_TomteUseIconPaddenstoelen";
    public static readonly string BA1_NapeaGeeftMissieDroombewaarder = "B_A1_NapeaGeeftMissieDroombewaarder";
    public static readonly string BA1_IndienMinigameWon = "B_A1_IndienMinigameWon";
    public static readonly string BA1_TomteHoningJacuzzi = "B_A1_TomteHoningJacuzzi";
    public static readonly string BA1_BezigBijtjesGeeftMissie = "B_A1_BezigBijtjesGeeftMissie";
    /// <summary>
    /// Three Esmeralda keys in this group end in "Wekker": this one, "UseIconWekker" and
    /// "UseIconVerkeerdeWekker". StartsWith("B_A1_EsmeraldaUseIconWekker") matches only the middle
    /// one, while EndsWith("Wekker") matches all three. Code that must separate the three outcomes
    /// has to compare whole values.
    /// </summary>
    public static readonly string BA1_EsmeraldaUseIconWakkerWekker = "B_A1_EsmeraldaUseIconWakkerWekker";
    public static readonly string BA1_NapeaBackground = "B_A1_NapeaBackground";
    public static readonly string BA1_EsmeraldaUseIconWekker = "B_A1_EsmeraldaUseIconWekker";
    public static readonly string BA1_UseIconGeenSnoepjestaart = "B_A1_UseIconGeenSnoepjestaart";
    public static readonly string BA1_EsmeraldaUseIconVerkeerdeWekker = "B_A1_EsmeraldaUseIconVerkeerdeWekker";
    public static readonly string BA1_TomteUseIconNietAllePaddenstoelen = "B_A1_TomteUseIconNietAllePaddenstoelen";
    public static readonly string BA1_EsmeraldaFeedbackGigaballonnen = "B_A1_EsmeraldaFeedbackGigaballonnen";
    
    //Bonus Act 2
    public static readonly string BA2_KosmonHerinneringMissie = "B_A2_KosmonHerinneringMissie";
    public static readonly string BA2_TomteGeeftMissiePP = "B_A2_TomteGeeftMissiePP";
    public static readonly string BA2_TomteUseIconPP = "B_A2_TomteUseIconPP";
    public static readonly string BA2_MonocleLieflangcocktail = "B_A2_MonocleLieflangcocktail";
    public static readonly string BA2_HapHamsterLieflangcocktail = "B_A2_HapHamsterLieflangcocktail";
    public static readonly string BA2_MonocleUseIconLieflangcocktail = "B_A2_MonocleUseIconLieflangcocktail";
    public static readonly string BA2_MeliaGeeftMissie = "B_A2_MeliaGeeftMissie";
    public static readonly string BA2_KorbinDroom = "B_A2_KorbinDroom";
    public static readonly string BA2_NapeaGeeftMissieZilversnippers = "B_A2_NapeaGeeftMissieZilversnippers";
    public static readonly string BA2_EenhoornGeeftMissie = "B_A2_EenhoornGeeftMissie";
    public static readonly string BA2_EsmeraldaUseIconTakkentouw = "B_A2_EsmeraldaUseIconTakkentouw";
    public static readonly string BA2_EenhoornUseIconSpectrumparfum = "B_A2_EenhoornUseIconSpectrumparfum";
    /// <summary>
    /// "TEnC" is kept exactly as written in both the field name and the value, and so is the "MEnK"
    /// in later groups. These letter groups have no lowercase form in the class, so a
    /// case-sensitive search for them must use this exact casing.
    /// </summary>
    public static readonly string BA2_TEnCGeeftMissieKlavertjeVier = "B_A2_TEnCGeeftMissieKlavertjeVier";
    public static readonly string BA2_TEnCIndienMinigameCompleted = "B_A2_TEnCIndienMinigameCompleted";
    public static readonly string BA2_TomteGeeftMissie = "B_A2_TomteGeeftMissie";
    public static readonly string BA2_BoskoeienTube = "B_A2_BoskoeienTube";
    public static readonly string BA2_BoskoeienUseIconTube = "B_A2_BoskoeienUseIconTube";
    public static readonly string BA2_EsmeraldaGeeftMissieWinkel = "B_A2_EsmeraldaGeeftMissieWinkel";
    /// <summary>
    /// Keys in this class spell the word three ways: "GateKeeper" here and in the Bonus Act 4 and 5
    /// keys, "Gatekeeper" in many others such as "Q_A2_HeronGatekeeper", and "Gatekeeping" in
    /// "D_A3_GatekeepingFlamingo". An ordinal Contains("Gatekeeper") misses this key, and only a
    /// case-insensitive test finds all of them.
    /// </summary>
    public static readonly string BA2_NapeaGateKeeperFunctie = "B_A2_NapeaGateKeeperFunctie";
    public static readonly string BA2_TomteUseIconTubeAppelmelk = "B_A2_TomteUseIconTubeAppelmelk";
    public static readonly string BA2_MathanKennismaking = "B_A2_MathanKennismaking";
    public static readonly string BA2_EsmeraldaFeedbackLunaloep = "B_A2_EsmeraldaFeedbackLunaloep";
    public static readonly string BA2_EsmeraldaLunaloepBeschikbaar = "B_A2_EsmeraldaLunaloepBeschikbaar";
    /// <summary>
    /// "B_A2_MonocleUseIconFouteCocktail" differs from "B_A2_MonocleUseIconLieflangcocktail" above
    /// in the word before "cocktail" and in its casing: "Cocktail" here, "cocktail" there.
    /// EndsWith("cocktail") with ordinal comparison matches only the other key.
    /// </summary>
    public static readonly string BA2_MonocleUseIconFouteCocktail = "B_A2_MonocleUseIconFouteCocktail";


    //Bonus Act 3
    public static readonly string BA3_MQGeeftMissieDraakje = "B_A3_MQGeeftMissieDraakje";
    public static readonly string BA3_UseIconDrakenzaagsel = "B_A3_UseIconDrakenzaagsel";
    public static readonly string BA3_UseIconKnuffel = "B_A3_UseIconKnuffel";
    public static readonly string BA3_UseIconVitaminen = "B_A3_UseIconVitaminen";
    public static readonly string BA3_SpeurneusGeeftMissiePapieren = "B_A3_SpeurneusGeeftMissiePapieren";
    public static readonly string BA3_KorbinGeeftMissieVMN = "B_A3_KorbinGeeftMissieVMN";
    public static readonly string BA3_MEnKGeeftMissieKahatsjoe = "B_A3_MEnKGeeftMissieKahatsjoe";
    /// <summary>
    /// This is the first of three keys starting with "B_A3_SnipVerkouden" and ending in Intro,
    /// Keteltje and MiniGameWon. The last one spells "MiniGame" with a capital G, unlike "Minigame"
    /// in keys such as "B_A1_IndienMinigameWon", so a case-sensitive Contains("Minigame") misses
    /// it.
    /// </summary>
    public static readonly string BA3_SnipVerkoudenIntro = "B_A3_SnipVerkoudenIntro";
    public static readonly string BA3_SnipVerkoudenKeteltje = "B_A3_SnipVerkoudenKeteltje";
    public static readonly string BA3_SnipVerkoudenMiniGameWon = "B_A3_SnipVerkoudenMiniGameWon";
    public static readonly string BA3_MEnKGeeftMissieLianen = "B_A3_MEnKGeeftMissieLianen";
    public static readonly string BA3_MEnKGeeftMissieNoten = "B_A3_MEnKGeeftMissieNoten";
    public static readonly string BA3_TomteNotenWisselen = "B_A3_TomteNotenWisselen";
    public static readonly string BA3_MEnKBroodbakken = "B_A3_MEnKBroodbakken";
    /// <summary>
    /// This is the first of four Schrijfwijze keys in a row in this act. Three "GeeftMissie" keys
    /// name the items Emmer, Zeep and Water, and a single "UseIconVolleEmmer" key follows them. The
    /// one UseIcon key stands for the combined item, so no UseIcon key exists here for Zeep or
    /// Water alone.
    /// </summary>
    public static readonly string BA3_SchrijfwijzeGeeftMissieEmmer = "B_A3_SchrijfwijzeGeeftMissieEmmer";
    public static readonly string BA3_SchrijfwijzeGeeftMissieZeep = "B_A3_SchrijfwijzeGeeftMissieZeep";
    public static readonly string BA3_SchrijfwijzeGeeftMissieWater = "B_A3_SchrijfwijzeGeeftMissieWater";
    public static readonly string BA3_SchrijfwijzeUseIconVolleEmmer = "B_A3_SchrijfwijzeUseIconVolleEmmer";
    public static readonly string BA3_MEnKHulp = "B_A3_MEnKHulp";
    public static readonly string BA3_MEnKMissieDone = "B_A3_MEnKMissieDone";
    public static readonly string BA3_SchrijfwijzeGeeftMissieGeheim = "B_A3_SchrijfwijzeGeeftMissieGeheim";
    /// <summary>
    /// "GeheimLornevelboom" ends four values in this class: the BezigeBijtjes, MQ and Eenhoorn ones
    /// in this act and the Kwiet one in Bonus Act 4. EndsWith("GeheimLornevelboom") collects all
    /// four across both acts; adding the act tag narrows the match.
    /// </summary>
    public static readonly string BA3_BezigeBijtjesGeheimLornevelboom = "B_A3_BezigeBijtjesGeheimLornevelboom";
    public static readonly string BA3_MQGeheimLornevelboom = "B_A3_MQGeheimLornevelboom";
    public static readonly string BA3_NachtmerriesGeeftMissieAppelmelk = "B_A3_NachtmerriesGeeftMissieAppelmelk";
    public static readonly string BA3_BoskoeienAppelmelk = "B_A3_BoskoeienAppelmelk";
    public static readonly string BA3_NapeaGeeftMissieBananen = "B_A3_NapeaGeeftMissieBananen";
    public static readonly string BA3_Gatekeeper = "B_A3_Gatekeeper";
    public static readonly string BA3_EenhoornGeheimLornevelboom = "B_A3_EenhoornGeheimLornevelboom";
    public static readonly string BA3_SchrijfwijzeEindeAct = "B_A3_SchrijfwijzeEindeAct";
    public static readonly string BA3_NapeaFeedbackBananen = "B_A3_NapeaFeedbackBananen";
    
    //Bonus Act 4
    public static readonly string BA4_KosmonGeeftMissie = "B_A4_KosmonGeeftMissie";
    public static readonly string BA4_EsmeraldaGeeftMissieOorring = "B_A4_EsmeraldaGeeftMissieOorring";
    public static readonly string BA4_TEnCOorringBoom = "B_A4_TEnCOorringBoom";
    public static readonly string BA4_EsmeraldaUseIconOorring = "B_A4_EsmeraldaUseIconOorring";
    public static readonly string BA4_NapeaGeeftMissieWaterval = "B_A4_NapeaGeeftMissieWaterval";
    public static readonly string BA4_TomteGeeftMissieOpruimen = "B_A4_TomteGeeftMissieOpruimen";
    public static readonly string BA4_FamilieVanKwakGeeftMissie = "B_A4_FamilieVanKwakGeeftMissie";
    public static readonly string BA4_StruisvogelGeeftMissieBrood = "B_A4_StruisvogelGeeftMissieBrood";
    public static readonly string BA4_HapHamsterBribraBrood = "B_A4_HapHamsterBribraBrood";
    public static readonly string BA4_StruisvogelsUseIconBribraBrood = "B_A4_StruisvogelsUseIconBribraBrood";
    public static readonly string BA4_StruisvogelsBruisbalei = "B_A4_StruisvogelsBruisbalei";
    public static readonly string BA4_VanKwakUseIconEi = "B_A4_VanKwakUseIconEi";
    public static readonly string BA4_SchrijfwijzeGeeftMissieBevers = "B_A4_SchrijfwijzeGeeftMissieBevers";
    public static readonly string BA4_SchrijfwijzeUseIconHout = "B_A4_SchrijfwijzeUseIconHout";
    public static readonly string BA4_NachtmerriesTon = "B_A4_NachtmerriesTon";
    public static readonly string BA4_SchrijfwijzeKnaagpaal = "B_A4_SchrijfwijzeKnaagpaal";
    /// <summary>
    /// "B_A4_TEnCUseIconKnaagpaal" is a prefix of the next value, "…KnaagpaalEnWater", and of
    /// "…KnaagpaalZonderWater" further down. StartsWith on this value matches all three, so exact
    /// comparison is the only way to single out this key.
    /// </summary>
    public static readonly string BA4_TEnCUseIconKnaagpaal = "B_A4_TEnCUseIconKnaagpaal";
    public static readonly string BA4_TEnCUseIconKnaagpaalEnWater = "B_A4_TEnCUseIconKnaagpaalEnWater";
    public static readonly string BA4_KwietGeeftMissieHendels = "B_A4_KwietGeeftMissieHendels";
    public static readonly string BA4_KwietGeheimLornevelboom = "B_A4_KwietGeheimLornevelboom";
    public static readonly string BA4_SchrijfwijzeRapportGeheim = "B_A4_SchrijfwijzeRapportGeheim";
    public static readonly string BA4_MQOlie = "B_A4_MQOlie";
    public static readonly string BA4_KwietUseIconOlie = "B_A4_KwietUseIconOlie";
    public static readonly string BA4_BlatoStembandOlie = "B_A4_BlatoStembandOlie";
    public static readonly string BA4_KwietUseIconStembandolie = "B_A4_KwietUseIconStembandolie";
    public static readonly string BA4_NapeaAlleMaanstenenDone = "B_A4_NapeaAlleMaanstenenDone";
    public static readonly string BA4_KorbinDroomDeponeren = "B_A4_KorbinDroomDeponeren";
    public static readonly string BA4_SnorduifBoekenBiblia = "B_A4_SnorduifBoekenBiblia";
    public static readonly string BA4_MQBoekenBiblia = "B_A4_MQBoekenBiblia";
    public static readonly string BA4_SnorduifPINCode = "B_A4_SnorduifPINCode";
    public static readonly string BA4_SpeurneusPINCode = "B_A4_SpeurneusPINCode";
    public static readonly string BA4_SpeurneusGateKeeper = "B_A4_SpeurneusGateKeeper";
    /// <summary>
    /// This key ends in "Timelock" with no "_active" or "_done" suffix. The A and P groups use
    /// suffixes in both cases, for example "A_A1_VeiliGeitTimelock_active" and
    /// "A_A4_SikkiTimelock_Active". A test on those suffixes does not reach this key.
    /// </summary>
    public static readonly string BA4_StruisvogelsBruisbaleiTimelock = "B_A4_StruisvogelsBruisbaleiTimelock";
    public static readonly string BA4_MQBoekenBibliaFeedback = "B_A4_MQBoekenBibliaFeedback";
    public static readonly string BA4_HapHamsterIngredient = "B_A4_HapHamsterIngredient";
    public static readonly string BA4_TEnCUseIconKnaagpaalZonderWater = "B_A4_TEnCUseIconKnaagpaalZonderWater";
    public static readonly string BA4_SchildersezelPapier = "B_A4_SchildersezelPapier";
    public static readonly string BA4_NapeaHerinneringElfjesQuest = "B_A4_NapeaHerinneringElfjesQuest";
    public static readonly string BA4_SchrijfwijzeFeedbackTak = "B_A4_SchrijfwijzeFeedbackTak";
    public static readonly string BA4_StruisvogelsUseIconVerkeerdBrood = "B_A4_StruisvogelsUseIconVerkeerdBrood";

    //Bonus Act 5
    public static readonly string BA5_BezigeBijtjesHoning = "B_A5_BezigeBijtjesHoning";
    public static readonly string BA5_BezigeBijtjesHoningDone = "B_A5_BezigeBijtjesHoningDone";
    /// <summary>
    /// "Opsporingsbericht" ends several keys in this act, including this one and the Boskoeien,
    /// Esmeralda, Korbin, LuieBijtjes, Melia, SnipVerkouden and Tomte ones.
    /// "B_A5_NapeaGeeftMissieOpsporingsbericht" has the same ending. EndsWith("Opsporingsbericht")
    /// counts that Napea key along with the rest.
    /// </summary>
    public static readonly string BA5_BezigeBijtjesOpsporingsbericht = "B_A5_BezigeBijtjesOpsporingsbericht";
    public static readonly string BA5_BoskoeienOpsporingsbericht = "B_A5_BoskoeienOpsporingsbericht";
    public static readonly string BA5_EsmeraldaOpsporingsbericht = "B_A5_EsmeraldaOpsporingsbericht";
    public static readonly string BA5_HapHamsterHoningTaart = "B_A5_HapHamsterHoningTaart";
    public static readonly string BA5_KorbinOpsporingsbericht = "B_A5_KorbinOpsporingsbericht";
    public static readonly string BA5_KosmonLevenselixerDone = "B_A5_KosmonLevenselixerDone";
    public static readonly string BA5_KwietGeeftMissieVijs = "B_A5_KwietGeeftMissieVijs";
    public static readonly string BA5_KwietUseIconVijsVanVitaliteit = "B_A5_KwietUseIconVijsVanVitaliteit";
    public static readonly string BA5_LuieBijtjesOpsporingsbericht = "B_A5_LuieBijtjesOpsporingsbericht";
    public static readonly string BA5_MeliaAlleZusjesTerug = "B_A5_MeliaAlleZusjesTerug";
    public static readonly string BA5_MeliaOpsporingsbericht = "B_A5_MeliaOpsporingsbericht";
    public static readonly string BA5_MQGeeftMissieHoningTaart = "B_A5_MQGeeftMissieHoningTaart";
    public static readonly string BA5_MQUseIconHoningtaart = "B_A5_MQUseIconHoningtaart";
    public static readonly string BA5_MQUseIconRapport2 = "B_A5_MQUseIconRapport2";
    public static readonly string BA5_NapeaGateKeeper = "B_A5_NapeaGateKeeper";
    public static readonly string BA5_NapeaGeeftMissieOpsporingsbericht = "B_A5_NapeaGeeftMissieOpsporingsbericht";
    public static readonly string BA5_NapeaLevenselixerDone = "B_A5_NapeaLevenselixerDone";
    public static readonly string BA5_OEnMNachtmerriesGeenMinigame = "B_A5_OEnMNachtmerriesGeenMinigame";
    public static readonly string BA5_SchrijfwijzeGeeftMissieKobolden = "B_A5_SchrijfwijzeGeeftMissieKobolden";
    public static readonly string BA5_SchrijfwijzeUseIconRedebladeren = "B_A5_SchrijfwijzeUseIconRedebladeren";
    public static readonly string BA5_SnipVerkoudenOpsporingsbericht = "B_A5_SnipVerkoudenOpsporingsbericht";
    public static readonly string BA5_SpeurneusGeeftMissieHelpSW = "B_A5_SpeurneusGeeftMissieHelpSW";
    public static readonly string BA5_SpeurneusUseIconLevenselixer = "B_A5_SpeurneusUseIconLevenselixer";
    public static readonly string BA5_TomteOpsporingsbericht = "B_A5_TomteOpsporingsbericht";
    /// <summary>
    /// This key and the next sit after the alphabetical run that ends with the Tomte key. The order
    /// of field declarations does not affect any value or lookup. Code that relies on alphabetical
    /// order, such as a binary search over reflected fields, would have to sort the values first.
    /// </summary>
    public static readonly string BA5_MQVerkeerdeTaart = "B_A5_MQVerkeerdeTaart";
    public static readonly string BA5_OEnMTerugThuis = "B_A5_OEnMTerugThuis";

    //Act 1
    public static readonly string QA1_KosmonHerinneringDraakjeEnMotorondelen = "Q_A1_KosmonHerinneringDraakjeEnMotorondelen";
    public static readonly string QA1_MonocleGeeftMissieHulp = "Q_A1_MonocleGeeftMissieHulp";
    public static readonly string QA1_MQOpruimen = "Q_A1_MQOpruimen";
    public static readonly string QA1_MQMissieOpruimenDone = "Q_A1_MQMissieOpruimenDone";
    public static readonly string QA1_MonocleFeedbackHulp = "Q_A1_MonocleFeedbackHulp";
    public static readonly string QA1_BendertGeenMeel = "Q_A1_BendertGeenMeel";
    public static readonly string QA1_StefanoHonger = "Q_A1_StefanoHonger";
    public static readonly string QA1_MarcusGeeftMissieMolen = "Q_A1_MarcusGeeftMissieMolen";
    public static readonly string QA1_CleaHonger = "Q_A1_CleaHonger";
    public static readonly string QA1_MarcusGeeftMissieMaalsteen = "Q_A1_MarcusGeeftMissieMaalsteen";
    public static readonly string QA1_MarcusGeeftMissieZakken = "Q_A1_MarcusGeeftMissieZakken";
    public static readonly string QA1_MarcusUseIconMeelzakken = "Q_A1_MarcusUseIconMeelzakken";
    public static readonly string QA1_BendertGeeftMissieBrood = "Q_A1_BendertGeeftMissieBrood";
    public static readonly string QA1_MarcusUseIconBrood = "Q_A1_MarcusUseIconBrood";
    public static readonly string QA1_StefanoUseIconBrood = "Q_A1_StefanoUseIconBrood";
    public static readonly string QA1_CleaUseIconBrood = "Q_A1_CleaUseIconBrood";
    /// <summary>
    /// This field and QA2_HopGeeftMissieStandbeeld use the word "Hop", while many other keys use
    /// "HapHamster" or "Hap". The two words differ by one letter and are different strings, so a
    /// search for "HapHamster" does not match this key.
    /// </summary>
    public static readonly string QA1_HopHamsterUseIconBrood = "Q_A1_HopHamsterUseIconBrood";
    public static readonly string QA1_SiboldUseIconBrood = "Q_A1_SiboldUseIconBrood";
    public static readonly string QA1_KobusGeeftMissieKlok = "Q_A1_KobusGeeftMissieKlok";
    public static readonly string QA1_TheoGeeftMissieSlagboom = "Q_A1_TheoGeeftMissieSlagboom";
    public static readonly string QA1_SiboldGeeftMissieOudIjzer = "Q_A1_SiboldGeeftMissieOudIjzer";
    public static readonly string QA1_BendertBroodRondbrengenFB = "Q_A1_BendertBroodRondbrengenFB";
    public static readonly string QA1_HapHamsterGeeftMissieTaart = "Q_A1_HapHamsterGeeftMissieTaart";
    public static readonly string QA1_HapHamsterGeeftMissieCocktail = "Q_A1_HapHamsterGeeftMissieCocktail";
    public static readonly string QA1_HapHamsterUseIconCocktail = "Q_A1_HapHamsterUseIconCocktail";
    public static readonly string QA1_SiboldUseIconKetel = "Q_A1_SiboldUseIconKetel";
    public static readonly string QA1_SiboldIjzerDone = "Q_A1_SiboldIjzerDone";
    public static readonly string QA1_MonocleWachtOpReparatie = "Q_A1_MonocleWachtOpReparatie";
    public static readonly string QA1_MonocleVerkeerdeArm = "Q_A1_MonocleVerkeerdeArm";
    public static readonly string QA1_MonocleJuisteArm = "Q_A1_MonocleJuisteArm";
    public static readonly string QA1_MonocleOnvolledigeGummigel = "Q_A1_MonocleOnvolledigeGummigel";
    /// <summary>
    /// The field name spells "Blaudruk", but the value spells "Blauwdruk". Text searches must use
    /// the value's spelling: Contains("Blauwdruk") finds this key by its value, while searching the
    /// field name's spelling against values finds nothing.
    /// </summary>
    public static readonly string QA1_MonocleGeenBlaudruk = "Q_A1_MonocleGeenBlauwdruk";
    public static readonly string QA1_MQGeefTouw = "Q_A1_MQGeefTouw";
    /// <summary>
    /// QA1_MarcusOnvoldoendeMeelzakken and the two Sibold keys below, Onvoldoende and Voldoende,
    /// belong to the same word family. With ordinal comparison, Contains("VoldoendeIjzer") matches
    /// only "Q_A1_SiboldVoldoendeIjzer", because "Onvoldoende" has a lowercase v. A
    /// case-insensitive Contains would match both Sibold keys.
    /// </summary>
    public static readonly string QA1_MarcusOnvoldoendeMeelzakken = "Q_A1_MarcusOnvoldoendeMeelzakken";
    public static readonly string QA1_BendertMachineOntploft = "Q_A1_BendertMachineOntploft";
    public static readonly string QA1_SiboldOntmoeting = "Q_A1_SiboldOntmoeting";
    public static readonly string QA1_SiboldOnvoldoendeIjzer = "Q_A1_SiboldOnvoldoendeIjzer";
    public static readonly string QA1_SiboldVoldoendeIjzer = "Q_A1_SiboldVoldoendeIjzer";

    //Act 2
    public static readonly string QA2_CleaRozeMist = "Q_A2_CleaRozeMist";
    public static readonly string QA2_HeronGeeftMissieGewassen = "Q_A2_HeronGeeftMissieGewassen";
    public static readonly string QA2_HeronUseIconHark = "Q_A2_HeronUseIconHark";
    public static readonly string QA2_HeronGeeftMissieZaden = "Q_A2_HeronGeeftMissieZaden";
    public static readonly string QA2_MarcusMais = "Q_A2_MarcusMais";
    public static readonly string QA2_BendertWortelen = "Q_A2_BendertWortelen";
    public static readonly string QA2_HapRadijs = "Q_A2_HapRadijs";
    public static readonly string QA2_HeronZaaiEnOogst = "Q_A2_HeronZaaiEnOogst";
    public static readonly string QA2_HeronGatekeeper = "Q_A2_HeronGatekeeper";
    public static readonly string QA2_KoeKlaraGeeftMissieMelk = "Q_A2_KoeKlaraGeeftMissieMelk";
    public static readonly string QA2_KoeKlaraFeedbackTheetox = "Q_A2_KoeKlaraFeedbackTheetox";
    public static readonly string QA2_KoeKlaraWrongCocktail = "Q_A2_KoeKlaraWrongCocktail";
    public static readonly string QA2_KoeKlaraUseIconKleurEnMissie = "Q_A2_KoeKlaraUseIconKleurEnMissie";
    public static readonly string QA2_SiboldGeeftMissieIjzer = "Q_A2_SiboldGeeftMissieIjzer";
    public static readonly string QA2_SiboldUseIconIjzer = "Q_A2_SiboldUseIconIjzer";
    public static readonly string QA2_KoeKlaraUseIconKrachtvoer = "Q_A2_KoeKlaraUseIconKrachtvoer";
    public static readonly string QA2_HopGeeftMissieStandbeeld = "Q_A2_HopGeeftMissieStandbeeld";
    public static readonly string QA2_HopUseIconHand = "Q_A2_HopUseIconHand";
    public static readonly string QA2_SiboldUseIconFortelijm = "Q_A2_SiboldUseIconFortelijm";
    public static readonly string QA2_HopMissieStandbeeldDone = "Q_A2_HopMissieStandbeeldDone";
    public static readonly string QA2_MagdelGeeftMissieDieren = "Q_A2_MagdelGeeftMissieDieren";
    /// <summary>
    /// This Won key and the Fail key after it are a pair of outcomes. Elsewhere the opposite of
    /// "Won" is spelled "Verloren" (V_A3_Oculientje) or "NotWon" (V_A2_Milo), and the opposite of
    /// "Succeed" can be "Fail" or "_Fail". Code that builds the losing key from the winning one
    /// needs its own table for each group.
    /// </summary>
    public static readonly string QA2_MagdelMinigameWon = "Q_A2_MagdelMinigameWon";
    public static readonly string QA2_MagdelMinigameFail = "Q_A2_MagdelMinigameFail";
    public static readonly string QA2_SchubertGeeftMissieRoos = "Q_A2_SchubertGeeftMissieRoos";
    public static readonly string QA2_SchubertUseIconRoosDone = "Q_A2_SchubertUseIconRoosDone";
    public static readonly string QA2_HeronMotorPart = "Q_A2_HeronMotorPart";
    public static readonly string QA2_SpeurneusRozeMist = "Q_A2_SpeurneusRozeMist";
    public static readonly string QA2_SiboldHerstelStandbeeld = "Q_A2_SiboldHerstelStandbeeld";
    public static readonly string QA2_CleaIngredientTheetox = "Q_A2_CleaIngredientTheetox";
    public static readonly string QA2_HapHamsterUseIconPie = "Q_A2_HapHamsterUseIconPie";
    public static readonly string QA2_HeronUseIconHarvestedCrops = "Q_A2_HeronUseIconHarvestedCrops";
    public static readonly string QA2_HeronCutsceneAct2 = "Q_A2_HeronCutsceneAct2";
    public static readonly string QA2_SiboldIjzerFeedback = "Q_A2_SiboldIjzerFeedback";
    public static readonly string QA2_HopFeedbackHand = "Q_A2_HopFeedbackHand";

    //Act 3
    public static readonly string QA3_MQAankondigingDraakje = "Q_A3_MQAankondigingDraakje";
    public static readonly string QA3_MQGeeftMissieDraakje = "Q_A3_MQGeeftMissieDraakje";
    public static readonly string QA3_BendertDropjes = "Q_A3_BendertDropjes";
    public static readonly string QA3_BendertVoldoendeBroodkruimels = "Q_A3_BendertVoldoendeBroodkruimels";
    public static readonly string QA3_MQMissieDraakjeDone = "Q_A3_MQMissieDraakjeDone";
    public static readonly string QA3_ZarekGeeftMissieSchapelier = "Q_A3_ZarekGeeftMissieSchapelier";
    public static readonly string QA3_ZarekMissieSchapelierDone = "Q_A3_ZarekMissieSchapelierDone";
    public static readonly string QA3_ZarekGeeftMissieGeheimen = "Q_A3_ZarekGeeftMissieGeheimen";
    public static readonly string QA3_ZarekFeedbackGeheimen = "Q_A3_ZarekFeedbackGeheimen";
    public static readonly string QA3_ZarekMissieGeheimenDone = "Q_A3_ZarekMissieGeheimenDone";
    public static readonly string QA3_LiesjeGeeftMissieRedden = "Q_A3_LiesjeGeeftMissieRedden";
    public static readonly string QA3_LiesjeMissieReddenDone = "Q_A3_LiesjeMissieReddenDone";
    public static readonly string QA3_LiesjeGeeftMissieKroon = "Q_A3_LiesjeGeeftMissieKroon";
    public static readonly string QA3_SiboldGeeftMissieKoningslijm = "Q_A3_SiboldGeeftMissieKoningslijm";
    public static readonly string QA3_SiboldUseIconKoningslijm = "Q_A3_SiboldUseIconKoningslijm";
    public static readonly string QA3_LiesjeUseIconKroontje = "Q_A3_LiesjeUseIconKroontje";
    /// <summary>
    /// "Q_A3_LiesjeUseIconKroontje" is a prefix of "Q_A3_LiesjeUseIconKroontjeTerug" on the next
    /// line. Only exact equality separates the two; StartsWith on this value matches both.
    /// </summary>
    public static readonly string QA3_LiesjeUseIconKroontjeTerug = "Q_A3_LiesjeUseIconKroontjeTerug";
    /// <summary>
    /// "Q_A3_GeitGiesGeeftMissieSik" is a prefix of "Q_A3_GeitGiesGeeftMissieSik2", two lines down.
    /// The second key carries the digit 2, while "Q_A3_GeitGiesUseIconSikkenschaarTwee" further
    /// down spells its number as a word. So appending a counter works for one series and not for
    /// the other.
    /// </summary>
    public static readonly string QA3_GeitGiesGeeftMissieSik = "Q_A3_GeitGiesGeeftMissieSik";
    public static readonly string QA3_GeitGiesUseIconSikkenschaar = "Q_A3_GeitGiesUseIconSikkenschaar";
    public static readonly string QA3_GeitGiesGeeftMissieSik2 = "Q_A3_GeitGiesGeeftMissieSik2";
    public static readonly string QA3_SpeurneusGeeftMissieDroedelbad = "Q_A3_SpeurneusGeeftMissieDroedelbad";
    public static readonly string QA3_KikkersDroedeltjes = "Q_A3_KikkersDroedeltjes";
    public static readonly string QA3_GeitGiesMissieDone = "Q_A3_GeitGiesMissieDone";
    public static readonly string QA3_HeksGeeftMissieOlokIspopper = "Q_A3_HeksGeeftMissieOlokIspopper";
    /// <summary>
    /// Seven keys, from Kobus to Marcus, sit between "HeksGeeftMissieOlokIspopper" and
    /// "HeksFeedbackOlok". They share no common word, so no text test picks them out as a set. Code
    /// that needs all seven has to name each field.
    /// </summary>
    public static readonly string QA3_KobusHaarpluk = "Q_A3_KobusHaarpluk";
    public static readonly string QA3_EsmeraldaSpeeksel = "Q_A3_EsmeraldaSpeeksel";
    public static readonly string QA3_SchapelierKwijl = "Q_A3_SchapelierKwijl";
    public static readonly string QA3_KoeKlaraSnot = "Q_A3_KoeKlaraSnot";
    public static readonly string QA3_StefanoSchoensmeersel = "Q_A3_StefanoSchoensmeersel";
    public static readonly string QA3_CleaVingernagel = "Q_A3_CleaVingernagel";
    public static readonly string QA3_MarcusOorsmeer = "Q_A3_MarcusOorsmeer";
    public static readonly string QA3_HeksFeedbackOlok = "Q_A3_HeksFeedbackOlok";
    public static readonly string QA3_HeksMissieOlokDone = "Q_A3_HeksMissieOlokDone";
    public static readonly string QA3_HeksGatekeeper = "Q_A3_HeksGatekeeper";
    public static readonly string QA3_GeitGiesUseIconSikkenschaarTwee = "Q_A3_GeitGiesUseIconSikkenschaarTwee";
    public static readonly string QA3_GeitGiesDroedelbad = "Q_A3_GeitGiesDroedelbad";
    public static readonly string QA3_GeitGiesDroedelbadFeedback = "Q_A3_GeitGiesDroedelbadFeedback";
    public static readonly string QA3_MQDraakjeUseIconFeedback = "Q_A3_MQDraakjeUseIconFeedback";
    public static readonly string QA3_MQMusicboxNotCharged = "Q_A3_MQMusicboxNotCharged";
    public static readonly string QA3_HeksStartCutsceneDia = "Q_A3_HeksStartCutsceneDia";
    public static readonly string QA3_HeronTravelWithZeppelin = "Q_A3_HeronTravelWithZeppelin";
    /// <summary>
    /// These three GeitGies UseIcon keys end in Water, Droedeltjes and Lelies. The Droedelbad keys
    /// a few lines above use "Droedelbad", not "Droedeltjes", so Contains("Droedel") matches both
    /// sets.
    /// </summary>
    public static readonly string QA3_GeitGiesUseIconWater = "Q_A3_GeitGiesUseIconWater";
    public static readonly string QA3_GeitGiesUseIconDroedeltjes = "Q_A3_GeitGiesUseIconDroedeltjes";
    public static readonly string QA3_GeitGiesUseIconLelies = "Q_A3_GeitGiesUseIconLelies";
    
    //Act 4
    public static readonly string QA4_RidderPendulumGeeftMissieKlok = "Q_A4_RidderPendulumGeeftMissieKlok";
    public static readonly string QA4_RidderPendulumUseIconKlok = "Q_A4_RidderPendulumUseIconKlok";
    public static readonly string QA4_RidderPendulumUseIconWijzers = "Q_A4_RidderPendulumUseIconWijzers";
    public static readonly string QA4_RidderPendulumGeeftMissieUur = "Q_A4_RidderPendulumGeeftMissieUur";
    public static readonly string QA4_RidderPendulumPlanetapie = "Q_A4_RidderPendulumPlanetapie";
    public static readonly string QA4_DraakKennismakingEnMissieBrood = "Q_A4_DraakKennismakingEnMissieBrood";
    public static readonly string QA4_DraakUseIconBrood = "Q_A4_DraakUseIconBrood";
    public static readonly string QA4_DraakGeeftMissieBoek = "Q_A4_DraakGeeftMissieBoek";
    public static readonly string QA4_CleaGeeftMissieBloemen = "Q_A4_CleaGeeftMissieBloemen";
    public static readonly string QA4_CleaUseIconBloemen = "Q_A4_CleaUseIconBloemen";
    public static readonly string QA4_CleaTeentopjesDone = "Q_A4_CleaTeentopjesDone";
    public static readonly string QA4_HeksKoudecape = "Q_A4_HeksKoudecape";
    public static readonly string QA4_HeksUseIconCape = "Q_A4_HeksUseIconCape";
    public static readonly string QA4_SpeurneusGoudkoorts = "Q_A4_SpeurneusGoudkoorts";
    public static readonly string QA4_SpeurneusGatekeeper = "Q_A4_SpeurneusGatekeeper";
    public static readonly string QA4_KwoetGeeftMissieMonocle = "Q_A4_KwoetGeeftMissieMonocle";
    public static readonly string QA4_OculientjeKusjes = "Q_A4_OculientjeKusjes";
    /// <summary>
    /// The field name ends in "Monoctail", while the value ends in "Monocktail" with a k. Text
    /// lookups have to use the value's spelling, so the field name's text does not occur in any
    /// value.
    /// </summary>
    public static readonly string QA4_MonocleUseIconMonoctail = "Q_A4_MonocleUseIconMonocktail";
    public static readonly string QA4_KwoetAandachtVragen = "Q_A4_KwoetAandachtVragen";
    public static readonly string QA4_KwoetKosmonDirecteur = "Q_A4_KwoetKosmonDirecteur";
    public static readonly string QA4_KwoetGeeftMissieHendels = "Q_A4_KwoetGeeftMissieHendels";
    public static readonly string QA4_KwoetUseIconHendels = "Q_A4_KwoetUseIconHendels";
    /// <summary>
    /// "Pinnenpin" in this key and the next differs from "PinnePinnen" in QA4_KwoetAllePinnePinnen
    /// further down. Contains("Pinnenpin") matches only these two, and a case-insensitive
    /// Contains("pinnepinnen") matches only the later key.
    /// </summary>
    public static readonly string QA4_KwoetGeeftMissiePinnenpin = "Q_A4_KwoetGeeftMissiePinnenpin";
    public static readonly string QA4_KwoetUseIconPinnenpin = "Q_A4_KwoetUseIconPinnenpin";
    public static readonly string QA4_DraakMemmen = "Q_A4_DraakMemmen";
    public static readonly string QA4_SiboldMoe = "Q_A4_SiboldMoe";
    public static readonly string QA4_MagdelGroentebadje = "Q_A4_MagdelGroentebadje";
    public static readonly string QA4_DraakBorstel = "Q_A4_DraakBorstel";
    public static readonly string QA4_MonocleTorenKwoet = "Q_A4_MonocleTorenKwoet";
    public static readonly string QA4_KwoetAlleHendels = "Q_A4_KwoetAlleHendels";
    public static readonly string QA4_KwoetAllePinnePinnen = "Q_A4_KwoetAllePinnePinnen";
    public static readonly string QA4_SpeurneusResearching = "Q_A4_SpeurneusResearching";
    
    //Act 5
    public static readonly string QA5_LiesjeGeeftMissieTroon = "Q_A5_LiesjeGeeftMissieTroon";
    public static readonly string QA5_LiesjeUseIconStof = "Q_A5_LiesjeUseIconStof";
    public static readonly string QA5_LiesjeGeeftMissiePoetsbeurt = "Q_A5_LiesjeGeeftMissiePoetsbeurt";
    public static readonly string QA5_LiesjeTroonProper = "Q_A5_LiesjeTroonProper";
    public static readonly string QA5_LiesjeGeeftMissieBladgoud = "Q_A5_LiesjeGeeftMissieBladgoud";
    public static readonly string QA5_LiesjeUseIconBladgoud = "Q_A5_LiesjeUseIconBladgoud";
    public static readonly string QA5_SpeurneusGeeftMissieKwakzalf = "Q_A5_SpeurneusGeeftMissieKwakzalf";
    public static readonly string QA5_ZarekGeeftMissieBlindenstok = "Q_A5_ZarekGeeftMissieBlindenstok";
    public static readonly string QA5_ZarekUseIconBlindenstok = "Q_A5_ZarekUseIconBlindenstok";
    public static readonly string QA5_DraakUseIconKwakzalf = "Q_A5_DraakUseIconKwakzalf";
    public static readonly string QA5_SpeurneusGeeftMissiePleister = "Q_A5_SpeurneusGeeftMissiePleister";
    public static readonly string QA5_MQPleister = "Q_A5_MQPleister";
    public static readonly string QA5_HeksBrandvrijepleister = "Q_A5_HeksBrandvrijepleister";
    public static readonly string QA5_DraakBrandvrij = "Q_A5_DraakBrandvrij";
    public static readonly string QA5_DraakUseIconBrandvrij = "Q_A5_DraakUseIconBrandvrij";
    public static readonly string QA5_HeksGeeftMissieHuis = "Q_A5_HeksGeeftMissieHuis";
    public static readonly string QA5_HeksUseIconChocolade = "Q_A5_HeksUseIconChocolade";
    public static readonly string QA5_HeksGeeftMissieCementEnKahatsjie = "Q_A5_HeksGeeftMissieCementEnKahatsjie";
    public static readonly string QA5_HeksUseIconCementEnKahatsjie = "Q_A5_HeksUseIconCementEnKahatsjie";
    /// <summary>
    /// The field name has "ChocoladeCement", but the value has "Chocoladecement" with a lowercase
    /// c. String equality and default dictionary lookups are case-sensitive, so
    /// "Q_A5_HeksChocoladeCementDone" with a capital C matches no key; the field must be used as it
    /// stands.
    /// </summary>
    public static readonly string QA5_HeksChocoladeCementDone = "Q_A5_HeksChocoladecementDone";
    public static readonly string QA5_HeksHuisDone = "Q_A5_HeksHuisDone";
    public static readonly string QA5_DraakGeeftMissieMotoronderdeel = "Q_A5_DraakGeeftMissieMotoronderdeel";
    public static readonly string QA5_SiboldGoud = "Q_A5_SiboldGoud";
    public static readonly string QA5_SiboldBladgoudDone = "Q_A5_SiboldBladgoudDone";
    public static readonly string QA5_SiboldMotoronderdeelDone = "Q_A5_SiboldMotoronderdeelDone";
    public static readonly string QA5_MQGeeftMissieMotor = "Q_A5_MQGeeftMissieMotor";
    public static readonly string QA5_MQDerdeRapport = "Q_A5_MQDerdeRapport";
    public static readonly string QA5_SnapKahatsjie = "Q_A5_SnapKahatsjie";
    public static readonly string QA5_LiesjeNietInTroonzaal = "Q_A5_LiesjeNietInTroonzaal";
    public static readonly string QA5_CleaStofTroon = "Q_A5_CleaStofTroon";
    public static readonly string QA5_ZarekFeedbackVerkeerdeStok = "Q_A5_ZarekFeedbackVerkeerdeStok";
    /// <summary>
    /// These three UseIcon keys take the English word "ScrubbingBrush" next to the Dutch
    /// "EmmerWater" and "Koningszeep". The later Sibold keys also use English words such as "Gold"
    /// and "Leaves", so a search by one language's word for an item does not find keys named in the
    /// other.
    /// </summary>
    public static readonly string QA5_LiesjeUseIconEmmerWater = "Q_A5_LiesjeUseIconEmmerWater";
    public static readonly string QA5_LiesjeUseIconKoningszeep = "Q_A5_LiesjeUseIconKoningszeep";
    public static readonly string QA5_LiesjeUseIconScrubbingBrush = "Q_A5_LiesjeUseIconScrubbingBrush";
    public static readonly string QA5_SiboldMotorOnderdeel = "Q_A5_SiboldMotorOnderdeel";
    public static readonly string QA5_SiboldUseIconGold = "Q_A5_SiboldUseIconGold";
    public static readonly string QA5_SiboldUseIconLeavesFeedback = "Q_A5_SiboldUseIconLeavesFeedback";
    public static readonly string QA5_SiboldUseIconLeavesDone = "Q_A5_SiboldUseIconLeavesDone";
    public static readonly string QA5_DraakZiek = "Q_A5_DraakZiek";
    public static readonly string QA5_HeksUseIconCement = "Q_A5_HeksUseIconCement";
    public static readonly string QA5_HeksUseIconKahatsjie = "Q_A5_HeksUseIconKahatsjie";
    public static readonly string QA5_SnapUseIconKettle = "Q_A5_SnapUseIconKettle";
    public static readonly string QA5_BendertVerkooptChocolade = "Q_A5_BendertVerkooptChocolade";
    /// <summary>
    /// This is the first of three keys containing "Molarwheel". The first also carries "Gold", so
    /// StartsWith("Q_A5_SiboldUseIconGold") matches it and "Q_A5_SiboldUseIconGold" on the line
    /// above. Using Contains("Molarwheel") instead separates this set.
    /// </summary>
    public static readonly string QA5_SiboldUseIconGoldMolarwheel = "Q_A5_SiboldUseIconGoldMolarwheel";
    public static readonly string QA5_SiboldUseIconMolarwheelFeedback = "Q_A5_SiboldUseIconMolarwheelFeedback";
    public static readonly string QA5_SiboldUseIconMolarwheelDone = "Q_A5_SiboldUseIconMolarwheelDone";
    public static readonly string QA5_DraakMinderZiek = "Q_A5_DraakMinderZiek";
    public static readonly string QA5_DraakGenezen = "Q_A5_DraakGenezen";
    
    //Act 1
    public static readonly string VA1_KosmonGeeftMissieBrandstof = "V_A1_KosmonGeeftMissieBrandstof";
    public static readonly string VA1_AlfieGeeftMissieWas = "V_A1_AlfieGeeftMissieWas";
    public static readonly string VA1_AlfieFeedbackWas = "V_A1_AlfieFeedbackWas";
    public static readonly string VA1_AlfieMissieWasDone = "V_A1_AlfieMissieWasDone";
    public static readonly string VA1_AlfieGeeftMissieProper = "V_A1_AlfieGeeftMissieProper";
    public static readonly string VA1_AlfieUseIconWasmiddel = "V_A1_AlfieUseIconWasmiddel";
    public static readonly string VA1_AlfieGeeftMissieVergroten = "V_A1_AlfieGeeftMissieVergroten";
    public static readonly string VA1_AlfieMissieVergrotenDone = "V_A1_AlfieMissieVergrotenDone";
    public static readonly string VA1_MoragGeeftMissieKrachten = "V_A1_MoragGeeftMissieKrachten";
    public static readonly string VA1_MoragUseIconToverstokje = "V_A1_MoragUseIconToverstokje";
    /// <summary>
    /// This key joins two events in one value: a fail and a new "MissieStokje". Code that looks for
    /// the fail by StartsWith("V_A1_MoragFail") finds only this key. Code that looks for missions
    /// by "GeeftMissie" misses it, because the word here is "Missie" alone.
    /// </summary>
    public static readonly string VA1_MoragFailEnMissieStokje = "V_A1_MoragFailEnMissieStokje";
    public static readonly string VA1_MoragUseIconAnderStokje = "V_A1_MoragUseIconAnderStokje";
    public static readonly string VA1_MoragGeeftMissieTranen = "V_A1_MoragGeeftMissieTranen";
    public static readonly string VA1_KrokodilGeeftMissieMand = "V_A1_KrokodilGeeftMissieMand";
    public static readonly string VA1_KrokodilUseIconMand = "V_A1_KrokodilUseIconMand";
    public static readonly string VA1_KrokodilGeeftMissieSchubben = "V_A1_KrokodilGeeftMissieSchubben";
    public static readonly string VA1_KrokodilUseIconSchrobber = "V_A1_KrokodilUseIconSchrobber";
    public static readonly string VA1_KrokodilGeeftMissiePipet = "V_A1_KrokodilGeeftMissiePipet";
    public static readonly string VA1_KrokodilUseIconPipet = "V_A1_KrokodilUseIconPipet";
    public static readonly string VA1_KrokodilMissieTranenDone = "V_A1_KrokodilMissieTranenDone";
    public static readonly string VA1_MoragUseIconTranen = "V_A1_MoragUseIconTranen";
    public static readonly string VA1_YukiGeeftMissieVitaminen = "V_A1_YukiGeeftMissieVitaminen";
    public static readonly string VA1_YukiFeedbackVitaminen = "V_A1_YukiFeedbackVitaminen";
    public static readonly string VA1_YukiUseIconVitaminen = "V_A1_YukiUseIconVitaminen";
    public static readonly string VA1_YukiGeeftMissieSushitaart = "V_A1_YukiGeeftMissieSushitaart";
    public static readonly string VA1_YukiUseIconSushitaart = "V_A1_YukiUseIconSushitaart";
    public static readonly string VA1_YukiGeeftMissieVuurcocktail = "V_A1_YukiGeeftMissieVuurcocktail";
    public static readonly string VA1_YukiUseIconVuurcocktail = "V_A1_YukiUseIconVuurcocktail";
    public static readonly string VA1_SpeurneusGeeftMissieVader = "V_A1_SpeurneusGeeftMissieVader";
    public static readonly string VA1_SpeurneusFeedbackWierook = "V_A1_SpeurneusFeedbackWierook";
    public static readonly string VA1_SpeurneusGatekeeper = "V_A1_SpeurneusGatekeeper";
    public static readonly string VA1_MoragVergrootKleren = "V_A1_MoragVergrootKleren";
    public static readonly string VA1_YukiFeedbackSushitaart = "V_A1_YukiFeedbackSushitaart";
    /// <summary>
    /// Both "Foute" keys here follow the UseIcon form, unlike "V_A1_YukiFeedbackSushitaart" above
    /// them. EndsWith("Taart") matches only "V_A1_YukiUseIconFouteTaart", because the Sushitaart
    /// keys end in lowercase "taart".
    /// </summary>
    public static readonly string VA1_YukiUseIconFouteTaart = "V_A1_YukiUseIconFouteTaart";
    public static readonly string VA1_YukiUseIconFouteCocktail = "V_A1_YukiUseIconFouteCocktail";
    public static readonly string VA1_SpeurneusUseIconWierook = "V_A1_SpeurneusUseIconWierook";
    public static readonly string VA1_SpeurneusUseIconVuurstenen = "V_A1_SpeurneusUseIconVuurstenen";
    
    //Act 3
    public static readonly string VA3_KosmonHerinneringBrandstof = "V_A3_KosmonHerinneringBrandstof";
    public static readonly string VA3_ArasGeeftMissieBevrijden = "V_A3_ArasGeeftMissieBevrijden";
    public static readonly string VA3_MadameQGeeftMissiePINCode = "V_A3_MadameQGeeftMissiePINCode";
    public static readonly string VA3_MQFeedbackPINCode = "V_A3_MQFeedbackPINCode";
    public static readonly string VA3_SiboldIjzer = "V_A3_SiboldIjzer";
    public static readonly string VA3_SiboldGeeftMissieWater = "V_A3_SiboldGeeftMissieWater";
    /// <summary>
    /// These two keys repeat the QA1 Sibold pair with a "V_A3_" prefix.
    /// "Q_A1_SiboldOnvoldoendeIjzer" and "V_A3_SiboldOnvoldoendeIjzer" differ in the first letter
    /// and the act digit, so EndsWith("SiboldOnvoldoendeIjzer") matches keys from both groups.
    /// </summary>
    public static readonly string VA3_SiboldOnvoldoendeIjzer = "V_A3_SiboldOnvoldoendeIjzer";
    public static readonly string VA3_SiboldVoldoendeIjzer = "V_A3_SiboldVoldoendeIjzer";
    public static readonly string VA3_SiboldGeeftMissieOvenwanten = "V_A3_SiboldGeeftMissieOvenwanten";
    public static readonly string VA3_MQPINCodeDone = "V_A3_MQPINCodeDone";
    public static readonly string VA3_ArasGeeftMissieRaket = "V_A3_ArasGeeftMissieRaket";
    public static readonly string VA3_ArasUseIconGigaballonnen = "V_A3_ArasUseIconGigaballonnen";
    public static readonly string VA3_ArasFeedbackBamboestok = "V_A3_ArasFeedbackBamboestok";
    public static readonly string VA3_ArasUseIconHefboom = "V_A3_ArasUseIconHefboom";
    public static readonly string VA3_KwatGeeftMissieWalkman = "V_A3_KwatGeeftMissieWalkman";
    public static readonly string VA3_KwatUseIconNietOpgeladen = "V_A3_KwatUseIconNietOpgeladen";
    public static readonly string VA3_KwatUseIconWelOpgeladen = "V_A3_KwatUseIconWelOpgeladen";
    public static readonly string VA3_KwatFeedbackAudio = "V_A3_KwatFeedbackAudio";
    public static readonly string VA3_AlfonsGeeftMissieDam = "V_A3_AlfonsGeeftMissieDam";
    public static readonly string VA3_AlfonsOnvoldoendeStenen = "V_A3_AlfonsOnvoldoendeStenen";
    public static readonly string VA3_AlfonsUseIconStenen = "V_A3_AlfonsUseIconStenen";
    public static readonly string VA3_AlbertOnvoldoendeBamboe = "V_A3_AlbertOnvoldoendeBamboe";
    public static readonly string VA3_AlbertUseIconBamboe = "V_A3_AlbertUseIconBamboe";
    public static readonly string VA3_VernaGeeftMissieVuurpepertaart = "V_A3_VernaGeeftMissieVuurpepertaart";
    public static readonly string VA3_VernaUseIconVuurpepertaart = "V_A3_VernaUseIconVuurpepertaart";
    public static readonly string VA3_VernaLijmstenenDone = "V_A3_VernaLijmstenenDone";
    public static readonly string VA3_AlbertUseIconLijmstenen = "V_A3_AlbertUseIconLijmstenen";
    /// <summary>
    /// This is the first of three PIN-code keys, each for a different speaker, ending in Kleur,
    /// Letter and Cijfer. They share only "PINCode", which also appears in
    /// "V_A3_MadameQGeeftMissiePINCode", "V_A3_MQFeedbackPINCode" and "V_A3_MQPINCodeDone".
    /// Contains("PINCode") therefore matches six keys in this act.
    /// </summary>
    public static readonly string VA3_MonoclePINCodeKleur = "V_A3_MonoclePINCodeKleur";
    public static readonly string VA3_KosmonPINCodeLetter = "V_A3_KosmonPINCodeLetter";
    public static readonly string VA3_OculientjePINCodeCijfer = "V_A3_OculientjePINCodeCijfer";
    public static readonly string VA3_AballonGatekeeper = "V_A3_AballonGatekeeper";
    public static readonly string VA3_SiboldOpvullenJacuzzi = "V_A3_SiboldOpvullenJacuzzi";
    public static readonly string VA3_SiboldJacuzziOpgevuld = "V_A3_SiboldJacuzziOpgevuld";
    public static readonly string VA3_SpeurneusVaderRaket = "V_A3_SpeurneusVaderRaket";
    public static readonly string VA3_SiboldFeedbackWater = "V_A3_SiboldFeedbackWater";
    /// <summary>
    /// This Won key is paired with "V_A3_OculientjeMinigameVerloren" on the next line, not with a
    /// "Fail" key. Code that maps outcomes to keys has to use "Verloren" for this group.
    /// </summary>
    public static readonly string VA3_OculientjeMinigameWon = "V_A3_OculientjeMinigameWon";
    public static readonly string VA3_OculientjeMinigameVerloren = "V_A3_OculientjeMinigameVerloren";
    public static readonly string VA3_ArasGenoegBamboe = "V_A3_ArasGenoegBamboe";
    public static readonly string VA3_KwatWalkmanInfo = "V_A3_KwatWalkmanInfo";
    public static readonly string VA3_VernaOnvoldoendeLijmstenen = "V_A3_VernaOnvoldoendeLijmstenen";
    public static readonly string VA3_VernaUseIconLijmstenen = "V_A3_VernaUseIconLijmstenen";
    public static readonly string VA3_AlfonsOngebakkenStenen = "V_A3_AlfonsOngebakkenStenen";
    public static readonly string VA3_VernaVerkeerdeTaart = "V_A3_VernaVerkeerdeTaart";
    
    
    //Act 2
    public static readonly string VA2_SpeurneusWachten = "V_A2_SpeurneusWachten";
    public static readonly string VA2_MiloGeeftMissieMelvin = "V_A2_MiloGeeftMissieMelvin";
    public static readonly string VA2_MiloMinigameWon = "V_A2_MiloMinigameWon";
    public static readonly string VA2_MelvinTerug = "V_A2_MelvinTerug";
    public static readonly string VA2_MelvinGeeftMissieMinitelepolser = "V_A2_MelvinGeeftMissieMinitelepolser";
    public static readonly string VA2_KosmonMinitelepolser = "V_A2_KosmonMinitelepolser";
    public static readonly string VA2_OculientjeMinitelepolser = "V_A2_OculientjeMinitelepolser";
    public static readonly string VA2_MonocleMinitelepolser = "V_A2_MonocleMinitelepolser";
    public static readonly string VA2_MQGeeftMissieAppelmoes = "V_A2_MQGeeftMissieAppelmoes";
    public static readonly string VA2_MQFeedbackAppelmoes = "V_A2_MQFeedbackAppelmoes";
    public static readonly string VA2_HapAppelmoes = "V_A2_HapAppelmoes";
    public static readonly string VA2_HapAppelmoesDone = "V_A2_HapAppelmoesDone";
    public static readonly string VA2_MQUseIconAppelmoes = "V_A2_MQUseIconAppelmoes";
    public static readonly string VA2_MQGeeftMissieVitaminen = "V_A2_MQGeeftMissieVitaminen";
    public static readonly string VA2_MQFeedbackVitaminen = "V_A2_MQFeedbackVitaminen";
    public static readonly string VA2_MQUseIconVitaminen = "V_A2_MQUseIconVitaminen";
    public static readonly string VA2_MelvinUseIconTelepolser = "V_A2_MelvinUseIconTelepolser";
    public static readonly string VA2_DroedeldruidGeeftMissieHulp = "V_A2_DroedeldruidGeeftMissieHulp";
    public static readonly string VA2_DroedeldruidUseIconSpreuk = "V_A2_DroedeldruidUseIconSpreuk";
    public static readonly string VA2_DroedeldruidGeeftMissieVergroten = "V_A2_DroedeldruidGeeftMissieVergroten";
    public static readonly string VA2_DroedeldruidUseIconSpreuk2 = "V_A2_DroedeldruidUseIconSpreuk2";
    public static readonly string VA2_DroedeldruidGeeftMissieObsidiaan = "V_A2_DroedeldruidGeeftMissieObsidiaan";
    public static readonly string VA2_DroedeldruidFeedbackObsidiaan = "V_A2_DroedeldruidFeedbackObsidiaan";
    public static readonly string VA2_DroedeldruidObsidiaanDone = "V_A2_DroedeldruidObsidiaanDone";
    public static readonly string VA2_VernaGeeftMissieZonnebloemen = "V_A2_VernaGeeftMissieZonnebloemen";
    public static readonly string VA2_VernaFeedbackZonnebloemen = "V_A2_VernaFeedbackZonnebloemen";
    public static readonly string VA2_VernaUseIconZonnebloemen = "V_A2_VernaUseIconZonnebloemen";
    public static readonly string VA2_VernaGeeftMissieBlaasbalg = "V_A2_VernaGeeftMissieBlaasbalg";
    public static readonly string VA2_MQGeeftMissieVijzen = "V_A2_MQGeeftMissieVijzen";
    public static readonly string VA2_MQFeedbackVijzen = "V_A2_MQFeedbackVijzen";
    public static readonly string VA2_MQUseIconVijzen = "V_A2_MQUseIconVijzen";
    public static readonly string VA2_MQBlaasbalgDone = "V_A2_MQBlaasbalgDone";
    public static readonly string VA2_VernaUseIconBlaasbalg = "V_A2_VernaUseIconBlaasbalg";
    public static readonly string VA2_AlbertLavadorp = "V_A2_AlbertLavadorp";
    public static readonly string VA2_AlfonsLavadorp = "V_A2_AlfonsLavadorp";
    public static readonly string VA2_SpeurneusGeeftMissieSchop = "V_A2_SpeurneusGeeftMissieSchop";
    public static readonly string VA2_SpeurneusGatekeeper = "V_A2_SpeurneusGatekeeper";
    public static readonly string VA2_YukiGeeftMissieTaart = "V_A2_YukiGeeftMissieTaart";
    public static readonly string VA2_YukiUseIconSushitaart = "V_A2_YukiUseIconSushitaart";
    /// <summary>
    /// These six SchipHamster keys use three different endings: "UseIconBlauwDone" for blue, and
    /// "MissieRoodDone" and "MissieGroenDone" for the others. Building the done key from the colour
    /// with one template works for at most two of the three colours.
    /// </summary>
    public static readonly string VA2_SchipHamsterGeeftMissieBlauw = "V_A2_SchipHamsterGeeftMissieBlauw";
    public static readonly string VA2_SchipHamsterUseIconBlauwDone = "V_A2_SchipHamsterUseIconBlauwDone";
    public static readonly string VA2_SchipHamsterGeeftMissieRood = "V_A2_SchipHamsterGeeftMissieRood";
    public static readonly string VA2_SchipHamsterMissieRoodDone = "V_A2_SchipHamsterMissieRoodDone";
    public static readonly string VA2_SchipHamsterGeeftMissieGroen = "V_A2_SchipHamsterGeeftMissieGroen";
    public static readonly string VA2_SchipHamsterMissieGroenDone = "V_A2_SchipHamsterMissieGroenDone";
    public static readonly string VA2_MelvinMinigame = "V_A2_MelvinMinigame";
    public static readonly string VA2_SpeurneusUseIconSchop = "V_A2_SpeurneusUseIconSchop";
    public static readonly string VA2_MoragVraagHulpDelton = "V_A2_MoragVraagHulpDelton";
    public static readonly string VA2_MoragVergrotenDone = "V_A2_MoragVergrotenDone";
    /// <summary>
    /// "V_A2_MiloMinigameNotWon" ends in "Won", so EndsWith("Won") matches it together with
    /// "V_A2_MiloMinigameWon". EndsWith("MinigameWon") does not, because "Not" sits between
    /// "Minigame" and "Won". Only exact equality separates the two outcomes safely.
    /// </summary>
    public static readonly string VA2_MiloMinigameNotWon = "V_A2_MiloMinigameNotWon";
    public static readonly string VA2_YukiUseIconVerkeerdeSushitaart = "V_A2_YukiUseIconVerkeerdeSushitaart";
    public static readonly string VA2_GondolaSchipHamsterReizen = "V_A2_GondolaSchipHamsterReizen";
    public static readonly string VA2_SpeurneusIntroCutscene = "V_A2_SpeurneusIntroCutscene";

    //Act 4
    public static readonly string VA4_AballonGeeftMissieKasteel = "V_A4_AballonGeeftMissieKasteel";
    public static readonly string VA4_AballonFeedbackRidder = "V_A4_AballonFeedbackRidder";
    public static readonly string VA4_AballonUseIconRiddersEnMissie = "V_A4_AballonUseIconRiddersEnMissie";
    public static readonly string VA4_AballonUseIconGigaballonnen = "V_A4_AballonUseIconGigaballonnen";
    public static readonly string VA4_AballonUseIconLuchtflesEnMissiePak = "V_A4_AballonUseIconLuchtflesEnMissiePak";
    public static readonly string VA4_AballonUnidentifiedSuits = "V_A4_AballonUnidentifiedSuits";
    public static readonly string VA4_AballonUseIconPakNietBewezen = "V_A4_AballonUseIconPakNietBewezen";
    public static readonly string VA4_AballonAankomstEnPendelen = "V_A4_AballonAankomstEnPendelen";
    /// <summary>
    /// The field name has "Ultravioletfototoestel" with a lowercase f, while the value has
    /// "UltravioletFototoestel" with a capital F. Case-sensitive lookups must use the value as
    /// written, for example through this field.
    /// </summary>
    public static readonly string VA4_KosmonGeeftMissieUltravioletfototoestel = "V_A4_KosmonGeeftMissieUltravioletFototoestel";
    public static readonly string VA4_MQGeeftMissieBewijzen = "V_A4_MQGeeftMissieBewijzen";
    /// <summary>
    /// The field name says "Madame", but the value says "MadameQ":
    /// "V_A4_MadameQGeeftMissieBewijzen2". Its neighbour VA4_MQGeeftMissieBewijzen uses "MQ", so
    /// the two keys share only "GeeftMissieBewijzen" in their text.
    /// </summary>
    public static readonly string VA4_MadameGeeftMissieBewijzen2 = "V_A4_MadameQGeeftMissieBewijzen2";
    public static readonly string VA4_MQMinigameWon = "V_A4_MQMinigameWon";
    public static readonly string VA4_AballonUseIconVuurbestendigPak = "V_A4_AballonUseIconVuurbestendigPak";
    public static readonly string VA4_MadameQWrongSuit = "V_A4_MadameQWrongSuit";
    public static readonly string VA4_VulkamaCocktailMissieCocktail = "V_A4_VulkamaCocktailMissieCocktail";
    public static readonly string VA4_VulkamaCocktailUseIconVuurcocktail = "V_A4_VulkamaCocktailUseIconVuurcocktail";
    public static readonly string VA4_VulkamaPatentGeeftMissiePatent = "V_A4_VulkamaPatentGeeftMissiePatent";
    public static readonly string VA4_HapHandtekeningPatent = "V_A4_HapHandtekeningPatent";
    public static readonly string VA4_HapUseIconTaart = "V_A4_HapUseIconTaart";
    public static readonly string VA4_VulkamaPatentUseIconPatent = "V_A4_VulkamaPatentUseIconPatent";
    public static readonly string VA4_VulkamaIjsGeeftMissieVuurijs = "V_A4_VulkamaIjsGeeftMissieVuurijs";
    public static readonly string VA4_VulkamaIjsUseIconVuurijsje = "V_A4_VulkamaIjsUseIconVuurijsje";
    public static readonly string VA4_VulkamaRollerbladesGeeftMissieRolschaatsen = "V_A4_VulkamaRollerbladesGeeftMissieRolschaatsen";
    public static readonly string VA4_KosmonPostduif = "V_A4_KosmonPostduif";
    public static readonly string VA4_PostduifNormanKennismaking = "V_A4_PostduifNormanKennismaking";
    public static readonly string VA4_PostduifMinigameWon = "V_A4_PostduifMinigameWon";
    public static readonly string VA4_VulkamaRollerbladesGatekeeper = "V_A4_VulkamaRollerbladesGatekeeper";
    public static readonly string VA4_VulkamaCocktailFouteVuurcocktail = "V_A4_VulkamaCocktailFouteVuurcocktail";
    public static readonly string VA4_VernaGeeftMissieDoopsuiker = "V_A4_VernaGeeftMissieDoopsuiker";
    /// <summary>
    /// This is the first of seven keys in a row ending in "UseIconDoopsuiker", for Alfie, Yuki,
    /// SchipHamster, Albert, Milo, Aballon and Kwat. Filling a name into
    /// "V_A4_{0}UseIconDoopsuiker" gives each exact value; for example "Milo" gives
    /// "V_A4_MiloUseIconDoopsuiker".
    /// </summary>
    public static readonly string VA4_AlfieUseIconDoopsuiker = "V_A4_AlfieUseIconDoopsuiker";
    public static readonly string VA4_YukiUseIconDoopsuiker = "V_A4_YukiUseIconDoopsuiker";
    public static readonly string VA4_SchipHamsterUseIconDoopsuiker = "V_A4_SchipHamsterUseIconDoopsuiker";
    public static readonly string VA4_AlbertUseIconDoopsuiker = "V_A4_AlbertUseIconDoopsuiker";
    public static readonly string VA4_MiloUseIconDoopsuiker = "V_A4_MiloUseIconDoopsuiker";
    public static readonly string VA4_AballonUseIconDoopsuiker = "V_A4_AballonUseIconDoopsuiker";
    public static readonly string VA4_KwatUseIconDoopsuiker = "V_A4_KwatUseIconDoopsuiker";
    public static readonly string VA4_VernaUseIconBallonnen = "V_A4_VernaUseIconBallonnen";
    public static readonly string VA4_AlfieGeeftMissieHoutsoort = "V_A4_AlfieGeeftMissieHoutsoort";
    public static readonly string VA4_AlfieFeedbackHoutsoort = "V_A4_AlfieFeedbackHoutsoort";
    public static readonly string VA4_AlfieGeeftMissieBlussen = "V_A4_AlfieGeeftMissieBlussen";
    public static readonly string VA4_AlfieMissieBlussenDoneEnMissieKleur = "V_A4_AlfieMissieBlussenDoneEnMissieKleur";
    public static readonly string VA4_KrokodilUseIconGroeneKleur = "V_A4_KrokodilUseIconGroeneKleur";
    public static readonly string VA4_AlfieJuisteStokje = "V_A4_AlfieJuisteStokje";
    public static readonly string VA4_LavageitLudoKennismaking = "V_A4_LavageitLudoKennismaking";
    public static readonly string VA4_AballonPendelenInDeVulkaan = "V_A4_AballonPendelenInDeVulkaan";
    public static readonly string VA4_DragonBabyIcecream = "V_A4_DragonBabyIcecream";
    public static readonly string VA4_DragonBabyUseIconIcecream = "V_A4_DragonBabyUseIconIcecream";
    public static readonly string VA4_DragonBabyMadeFireIcecream = "V_A4_DragonBabyMadeFireIcecream";
    /// <summary>
    /// This key and the next end in "ToverstokjeFeedback" and "LaatsteToverstokje".
    /// Contains("Toverstokje") matches both, plus "V_A1_MoragUseIconToverstokje" from V Act 1,
    /// because the act tag sits only at the start of the value.
    /// </summary>
    public static readonly string VA4_AlfieUseIconToverstokjeFeedback = "V_A4_AlfieUseIconToverstokjeFeedback";
    public static readonly string VA4_AlfieUseIconLaatsteToverstokje = "V_A4_AlfieUseIconLaatsteToverstokje";
    public static readonly string VA4_AlfieBlussenDone = "V_A4_AlfieBlussenDone";
    public static readonly string VA4_AlfieMisluktePogingKleur = "V_A4_AlfieMisluktePogingKleur";

    //Act 5
    public static readonly string VA5_ArasGeeftMissieBrandstof = "V_A5_ArasGeeftMissieBrandstof";
    public static readonly string VA5_ArasUseIconBatterijenEnMissieOpladen = "V_A5_ArasUseIconBatterijenEnMissieOpladen";
    public static readonly string VA5_ArasUseIconOpgeladenBatterijen = "V_A5_ArasUseIconOpgeladenBatterijen";
    public static readonly string VA5_ArasUseIconBrandstofstenenEnMissieBidon = "V_A5_ArasUseIconBrandstofstenenEnMissieBidon";
    public static readonly string VA5_ArasUseIconBidon = "V_A5_ArasUseIconBidon";
    public static readonly string VA5_VulkamaToezichtPincode = "V_A5_VulkamaToezichtPincode";
    public static readonly string VA5_OppervulkamaKennismaking = "V_A5_OppervulkamaKennismaking";
    public static readonly string VA5_AlfonsGeeftMissieLek = "V_A5_AlfonsGeeftMissieLek";
    public static readonly string VA5_AlfonsFeedbackLek = "V_A5_AlfonsFeedbackLek";
    public static readonly string VA5_AlfieGeeftMissieOmnimaat = "V_A5_AlfieGeeftMissieOmnimaat";
    public static readonly string VA5_AlfieOmnimaatDone = "V_A5_AlfieOmnimaatDone";
    public static readonly string VA5_OppervulkamaUseIconFoto = "V_A5_OppervulkamaUseIconFoto";
    public static readonly string VA5_OppervulkamaGeeftMissieSchakelaar = "V_A5_OppervulkamaGeeftMissieSchakelaar";
    public static readonly string VA5_SiboldHerstelHendel = "V_A5_SiboldHerstelHendel";
    public static readonly string VA5_AlfredExcuses = "V_A5_AlfredExcuses";
    public static readonly string VA5_LavageitLudoLavaStromen = "V_A5_LavageitLudoLavaStromen";
    public static readonly string VA5_VulkamaCocktailLavaStromen = "V_A5_VulkamaCocktailLavaStromen";
    public static readonly string VA5_YukiLavaStromen = "V_A5_YukiLavaStromen";
    public static readonly string VA5_VernaGeeftMissieVerzorgen = "V_A5_VernaGeeftMissieVerzorgen";
    public static readonly string VA5_VernaFeedbackVerzorgen = "V_A5_VernaFeedbackVerzorgen";
    public static readonly string VA5_VernaUseIconZaagsel = "V_A5_VernaUseIconZaagsel";
    public static readonly string VA5_NormanVuurspuwstimulerendeDropjes = "V_A5_NormanVuurspuwstimulerendeDropjes";
    public static readonly string VA5_VernaUseIconVuurspuwstimulerendeDropjes = "V_A5_VernaUseIconVuurspuwstimulerendeDropjes";
    public static readonly string VA5_NormanVuurspuwstimulerendeDropjesDone = "V_A5_NormanVuurspuwstimulerendeDropjesDone";
    public static readonly string VA5_KosmonBrandstofRaketStartCutscene = "V_A5_KosmonBrandstofRaketStartCutscene";
    public static readonly string VA5_ArasNaftoflexGebruik = "V_A5_ArasNaftoflexGebruik";
    public static readonly string VA5_ArasBrandstofDone = "V_A5_ArasBrandstofDone";
    /// <summary>
    /// These three UseIcon keys end in the English words Bucket, Lime and Cement, while Alfons'
    /// earlier keys in this act use Dutch ("Lek"). The sand keys below use English too. A
    /// language-specific search for one item word misses keys named in the other language.
    /// </summary>
    public static readonly string VA5_AlfonsUseIconBucket = "V_A5_AlfonsUseIconBucket";
    public static readonly string VA5_AlfonsUseIconLime = "V_A5_AlfonsUseIconLime";
    public static readonly string VA5_AlfonsUseIconCement = "V_A5_AlfonsUseIconCement";
    public static readonly string VA5_AlfonsSandFeedback = "V_A5_AlfonsSandFeedback";
    public static readonly string VA5_AlfonsSandDone = "V_A5_AlfonsSandDone";
    public static readonly string VA5_AlfieUseIconToolCase = "V_A5_AlfieUseIconToolCase";
    public static readonly string VA5_FrogMeditation = "V_A5_FrogMeditation";
    public static readonly string VA5_SiboldUseIconZenkikker = "V_A5_SiboldUseIconZenkikker";
    public static readonly string VA5_SiboldFixSwitch = "V_A5_SiboldFixSwitch";
    public static readonly string VA5_ArasUseIconFuelstonesFeedback = "V_A5_ArasUseIconFuelstonesFeedback";
    public static readonly string VA5_ArasUseIconFuelstonesDone = "V_A5_ArasUseIconFuelstonesDone";
    public static readonly string VA5_ArasVoldoendeBrandstofstenen = "V_A5_ArasVoldoendeBrandstofstenen";
    
    
    //Act 1
    public static readonly string AA1_MonocleTrigger = "A_A1_MonocleTrigger";
    public static readonly string AA1_MQTakeOff = "A_A1_MQTakeOff";
    public static readonly string AA1_MQGivesQuestWeighAnchor = "A_A1_MQGivesQuestWeighAnchor";
    public static readonly string AA1_HapHamsterUnderwaterGear = "A_A1_HapHamsterUnderwaterGear";
    public static readonly string AA1_OculientjeOnClickUnderwaterGear = "A_A1_OculientjeOnClickUnderwaterGear";
    public static readonly string AA1_OculientjeUseIconUnderwaterGear = "A_A1_OculientjeUseIconUnderwaterGear";
    public static readonly string AA1_PolpoGivesQuestSolveMysteryAquarie = "A_A1_PolpoGivesQuestSolveMysteryAquarie";
    public static readonly string AA1_KosmonOnClickAudiotapeSaraTimeThermos = "A_A1_KosmonOnClickAudiotapeSaraTimeThermos";
    public static readonly string AA1_MQGivesQuestProtectCrew = "A_A1_MQGivesQuestProtectCrew";
    public static readonly string AA1_StonefishGivesQuestGetAntidoteStonefish = "A_A1_StonefishGivesQuestGetAntidoteStonefish";
    public static readonly string AA1_PolpoGivesAntidoteStonefish = "A_A1_PolpoGivesAntidoteStonefish";
    public static readonly string AA1_MonocleUseIconAntidoteStonefish = "A_A1_MonocleUseIconAntidoteStonefish";
    public static readonly string AA1_MonocleOnClickAntidoteStonefish = "A_A1_MonocleOnClickAntidoteStonefish";
    public static readonly string AA1_OculientjeVisitSpeurneus = "A_A1_OculientjeVisitSpeurneus";
    public static readonly string AA1_KosmonVisitSpeurneus = "A_A1_KosmonVisitSpeurneus";
    public static readonly string AA1_SpeurneusGivesQuestAltFuel = "A_A1_SpeurneusGivesQuestAltFuel";
    public static readonly string AA1_FlipFlopGiveQuestReturnSeaLion = "A_A1_FlipFlopGiveQuestReturnSeaLion";
    public static readonly string AA1_AntwanGivesQuestMoveStonefish = "A_A1_AntwanGivesQuestMoveStonefish";
    public static readonly string AA1_StonefishOnClickMoveStonefish = "A_A1_StonefishOnClickMoveStonefish";
    public static readonly string AA1_StonefishUseIconMoveStonefish = "A_A1_StonefishUseIconMoveStonefish";
    public static readonly string AA1_HydiraGivesQuestGetHarp = "A_A1_HydiraGivesQuestGetHarp";
    public static readonly string AA1_PolpoGivesOctopuzzleOne = "A_A1_PolpoGivesOctopuzzleOne";
    public static readonly string AA1_PolpoOctopuzzleOneFail = "A_A1_PolpoOctopuzzleOneFail";
    public static readonly string AA1_PolpoOctopuzzleOneSucceed = "A_A1_PolpoOctopuzzleOneSucceed";
    public static readonly string AA1_HydiraOnClickHarp = "A_A1_HydiraOnClickHarp";
    public static readonly string AA1_HydiraUseIconHarp = "A_A1_HydiraUseIconHarp";
    public static readonly string AA1_SeaLionGivesQuestRemoveAnemones = "A_A1_SeaLionGivesQuestRemoveAnemones";
    public static readonly string AA1_SeaLionOnClickRemoveAnemones = "A_A1_SeaLionOnClickRemoveAnemones";
    public static readonly string AA1_SeaLionFeedbackRemoveAnemones = "A_A1_SeaLionFeedbackRemoveAnemones";
    public static readonly string AA1_SeaLionUseIconRemoveAnemones = "A_A1_SeaLionUseIconRemoveAnemones";
    public static readonly string AA1_NajadeGivesQuestBringMQ = "A_A1_NajadeGivesQuestBringMQ";
    /// <summary>
    /// VeiliGeit keeps its mid-word capital G in every key, for example "A_A1_VeiliGeitCloseDoor"
    /// and "A_A2_VeiliGeitGivesQuestWarnNajade". An ordinal search for "Veiligeit" with a lowercase
    /// g finds none of them.
    /// </summary>
    public static readonly string AA1_VeiliGeitCloseDoor = "A_A1_VeiliGeitCloseDoor";
    public static readonly string AA1_MQGivesQuestFeedDragonAquarie = "A_A1_MQGivesQuestFeedDragonAquarie";
    public static readonly string AA1_KosmonBringMQ = "A_A1_KosmonBringMQ";
    public static readonly string AA1_HapGivesMeatForDragon = "A_A1_HapGivesMeatForDragon";
    public static readonly string AA1_DragonOnClickFood = "A_A1_DragonOnClickFood";
    public static readonly string AA1_DragonUseIconMeatForDragon = "A_A1_DragonUseIconMeatForDragon";
    public static readonly string AA1_DragonUseIconChilimonade = "A_A1_DragonUseIconChilimonade";
    public static readonly string AA1_MonocleGivesQuestListenAudioLetterMom = "A_A1_MonocleGivesQuestListenAudioLetterMom";
    public static readonly string AA1_ArasMusicBox = "A_A1_ArasMusicBox";
    public static readonly string AA1_OculientjeMusicBox = "A_A1_OculientjeMusicBox";
    public static readonly string AA1_MQTelepolserTimeRunner = "A_A1_MQTelepolserTimeRunner";
    public static readonly string AA1_VeiliGeitGivesQuestSecureDangerousShip = "A_A1_VeiliGeitGivesQuestSecureDangerousShip";
    public static readonly string AA1_AntwanSecureDangerousShip = "A_A1_AntwanSecureDangerousShip";
    public static readonly string AA1_NajadeOnClickMetalTrunk = "A_A1_NajadeOnClickMetalTrunk";
    public static readonly string AA1_NajadeUseIconMetalTrunk = "A_A1_NajadeUseIconMetalTrunk";
    public static readonly string AA1_MQGivesQuestCompleteMap = "A_A1_MQGivesQuestCompleteMap";
    public static readonly string AA1_AntwanGatekeeperActOne = "A_A1_AntwanGatekeeperActOne";
    /// <summary>
    /// This timelock pair uses lowercase "_active" and "_done", as do the Memo and Raven pairs. The
    /// Sikki and Monocle pairs spell "_Active" and "_Done". A case-sensitive EndsWith("_active")
    /// therefore finds only the lowercase pairs.
    /// </summary>
    public static readonly string AA1_VeiliGeitTimelock_active = "A_A1_VeiliGeitTimelock_active";
    public static readonly string AA1_VeiliGeitTimelock_done = "A_A1_VeiliGeitTimelock_done";
    /// <summary>
    /// This is the first of three feedback keys numbered One, Two and Three as words. Code that
    /// picks a key from a counter must map 1 to "One" and so on, since appending the digit gives
    /// "…Feedback1UnderwaterGear", which no key holds.
    /// </summary>
    public static readonly string AA1_OculientjeFeedbackOneUnderwaterGear = "A_A1_OculientjeFeedbackOneUnderwaterGear";
    public static readonly string AA1_OculientjeFeedbackTwoUnderwaterGear = "A_A1_OculientjeFeedbackTwoUnderwaterGear";
    public static readonly string AA1_OculientjeFeedbackThreeUnderwaterGear = "A_A1_OculientjeFeedbackThreeUnderwaterGear";
    /// <summary>
    /// "A_A1_MQGivesQuestFeedDragon" is a prefix of "A_A1_MQGivesQuestFeedDragonAquarie" above.
    /// StartsWith on this value matches both keys, so only equality picks this one.
    /// </summary>
    public static readonly string AA1_MQGivesQuestFeedDragon = "A_A1_MQGivesQuestFeedDragon";
    public static readonly string AA1_OculientjeOnClickDivingGear = "A_A1_OculientjeOnClickDivingGear";
    public static readonly string AA1_SpeurneusOnClickAirtightSuit = "A_A1_SpeurneusOnClickAirtightSuit";
    public static readonly string AA1_SpeurneusUseIconAirtightSuit = "A_A1_SpeurneusUseIconAirtightSuit";
    public static readonly string AA1_NajadeFeedbackStopHydira = "A_A1_NajadeFeedbackStopHydira";
    public static readonly string AA1_KosmonAsksPINCode = "A_A1_KosmonAsksPINCode";

    //Act 2
    public static readonly string AA2_JalvitiaTextMessageCrashRocket = "A_A2_JalvitiaTextMessageCrashRocket";
    public static readonly string AA2_BalthasarBabylonianIntroduction = "A_A2_BalthasarBabylonianIntroduction";
    public static readonly string AA2_JalvitiaTextMessageMagneticField = "A_A2_JalvitiaTextMessageMagneticField";
    public static readonly string AA2_JalvitiaGivesQuestStopStorm = "A_A2_JalvitiaGivesQuestStopStorm";
    public static readonly string AA2_PolpoGivesQuestReversedRainDance = "A_A2_PolpoGivesQuestReversedRainDance";
    public static readonly string AA2_SpeurneusRainDance = "A_A2_SpeurneusRainDance";
    public static readonly string AA2_SpeurneusRainDanceFail = "A_A2_SpeurneusRainDanceFail";
    public static readonly string AA2_SpeurneusRainDanceSucceed = "A_A2_SpeurneusRainDanceSucceed";
    public static readonly string AA2_JalvitiaGivesAudioTapeSaraCrash = "A_A2_JalvitiaGivesAudioTapeSaraCrash";
    public static readonly string AA2_MonocleSpeurneusAbsent = "A_A2_MonocleSpeurneusAbsent";
    public static readonly string AA2_SpeurneusListenAudioTapeSaraCrash = "A_A2_SpeurneusListenAudioTapeSaraCrash";
    public static readonly string AA2_SpeurneusAudioToAras = "A_A2_SpeurneusAudioToAras";
    public static readonly string AA2_HydiraBlamesYou = "A_A2_HydiraBlamesYou";
    public static readonly string AA2_PolpoOnClickHarp = "A_A2_PolpoOnClickHarp";
    public static readonly string AA2_PolpoUseIconHarp = "A_A2_PolpoUseIconHarp";
    public static readonly string AA2_SpeurneusWarnsAboutHydira = "A_A2_SpeurneusWarnsAboutHydira";
    public static readonly string AA2_OnClickBennieBeaverRainbowCocktail = "A_A2_OnClickBennieBeaverRainbowCocktail";
    public static readonly string AA2_BennieBeaverUseIconRainbowCocktail = "A_A2_BennieBeaverUseIconRainbowCocktail";
    public static readonly string AA2_BalthasarOnClickBabelShell = "A_A2_BalthasarOnClickBabelShell";
    public static readonly string AA2_BalthasarUseIconBabelShell = "A_A2_BalthasarUseIconBabelShell";
    public static readonly string AA2_AntwanGatekeeper = "A_A2_AntwanGatekeeper";
    public static readonly string AA2_NajadeAntidoteOnsen = "A_A2_NajadeAntidoteOnsen";
    public static readonly string AA2_VeiliGeitGivesQuestWarnNajade = "A_A2_VeiliGeitGivesQuestWarnNajade";
    public static readonly string AA2_ArasGivesQuestFindKosmon = "A_A2_ArasGivesQuestFindKosmon";
    public static readonly string AA2_FlipFlopGetOxibells = "A_A2_FlipFlopGetOxibells";
    public static readonly string AA2_NormanCrateBananas = "A_A2_NormanCrateBananas";
    public static readonly string AA2_SchildersezelGivesPaintingSpybond = "A_A2_SchildersezelGivesPaintingSpybond";
    public static readonly string AA2_SolangeStoogeHydira = "A_A2_SolangeStoogeHydira";
    /// <summary>
    /// The Memo timelock pair is split across the group: "_active" is here and "_done" sits at
    /// AA2_MemoTimelock_done, near the end of the act. The two are tied only by their shared text
    /// "A_A2_MemoTimelock", not by position.
    /// </summary>
    public static readonly string AA2_MemoTimelock_active = "A_A2_MemoTimelock_active";
    public static readonly string AA2_HippieHamsterGivesQuestRainbowCocktail = "A_A2_HippieHamsterGivesQuestRainbowCocktail";
    public static readonly string AA2_FlipFlopGetOxibellsSucceed = "A_A2_FlipFlopGetOxibellsSucceed";
    public static readonly string AA2_FlipFlopGetOxibellsFail = "A_A2_FlipFlopGetOxibellsFail";
    public static readonly string AA2_PolpoGivesQuestOctoPuzzleTwo = "A_A2_PolpoGivesQuestOctoPuzzleTwo";
    public static readonly string AA2_PolpoOctopuzzleTwoFail = "A_A2_PolpoOctopuzzleTwoFail";
    public static readonly string AA2_PolpoOctopuzzleTwoSucceed = "A_A2_PolpoOctopuzzleTwoSucceed";
    public static readonly string AA2_ArasMemoriesMusicBox = "A_A2_ArasMemoriesMusicBox";
    public static readonly string AA2_HippieHamsterHelpSibold = "A_A2_HippieHamsterHelpSibold";
    public static readonly string AA2_JalvitiaGivesBabelShell = "A_A2_JalvitiaGivesBabelShell";
    public static readonly string AA2_PolpoWantsTrinket = "A_A2_PolpoWantsTrinket";
    /// <summary>
    /// The Trinket keys number their items as words, One, Two and Three, across Acts 2 and 3:
    /// "A_A2_PolpoOnClickTrinketOne", "…TrinketTwo" and "A_A3_PolpoOnClickTrinketThree". The act
    /// tag changes along the series, so a single prefix covers only part of it.
    /// </summary>
    public static readonly string AA2_PolpoOnClickTrinketOne = "A_A2_PolpoOnClickTrinketOne";
    public static readonly string AA2_PolpoUseIconTrinketOne = "A_A2_PolpoUseIconTrinketOne";
    public static readonly string AA2_BalthasarOnClickOxibells = "A_A2_BalthasarOnClickOxibells";
    public static readonly string AA2_BalthasarUseIconOxibells = "A_A2_BalthasarUseIconOxibells";
    public static readonly string AA2_SiboldGivesQuestClearOnsen = "A_A2_SiboldGivesQuestClearOnsen";
    public static readonly string AA2_SiboldOnclickAntidoteOnsen = "A_A2_SiboldOnclickAntidoteOnsen";
    public static readonly string AA2_SiboldUseIconAntidoteOnsen = "A_A2_SiboldUseIconAntidoteOnsen";
    public static readonly string AA2_VeiliGeitNajadeAndHydiraSisters = "A_A2_VeiliGeitNajadeAndHydiraSisters";
    public static readonly string AA2_NajadeWarning = "A_A2_NajadeWarning";
    public static readonly string AA2_SpeurneusUseIconAquamarineAmulet = "A_A2_SpeurneusUseIconAquamarineAmulet";
    public static readonly string AA2_PolpoUseIconTrinketTwo = "A_A2_PolpoUseIconTrinketTwo";
    public static readonly string AA2_SpeurneusReminderAltFuel = "A_A2_SpeurneusReminderAltFuel";
    public static readonly string AA2_SpeurneusGivesQuestFindAquamarines = "A_A2_SpeurneusGivesQuestFindAquamarines";
    public static readonly string AA2_VeiliGeitGivesQuestEavesdropOnNajade = "A_A2_VeiliGeitGivesQuestEavesdropOnNajade";
    public static readonly string AA2_PolpoOnClickTrinketTwo = "A_A2_PolpoOnClickTrinketTwo";
    public static readonly string AA2_MemoTimelock_done = "A_A2_MemoTimelock_done";
    public static readonly string AA2_NajadeHidesInfoHydira = "A_A2_NajadeHidesInfoHydira";
    
    //Act 3
    public static readonly string AA3_SpeurneusNeedsDrink = "A_A3_SpeurneusNeedsDrink";
    public static readonly string AA3_MQGivesQuestTrainDragon = "A_A3_MQGivesQuestTrainDragon";
    public static readonly string AA3_DraakjeTraining = "A_A3_DraakjeTraining";
    public static readonly string AA3_DraakjeTrainYourDragonFail = "A_A3_DraakjeTrainYourDragonFail";
    public static readonly string AA3_DraakjeTrainYourDragonSucceed = "A_A3_DraakjeTrainYourDragonSucceed";
    public static readonly string AA3_ArasTheNewKosmon = "A_A3_ArasTheNewKosmon";
    public static readonly string AA3_HydiraGivesQuestFreePortAquas = "A_A3_HydiraGivesQuestFreePortAquas";
    public static readonly string AA3_NajadeGivesQuestAntidotePortAquas = "A_A3_NajadeGivesQuestAntidotePortAquas";
    public static readonly string AA3_NajadeNoResult = "A_A3_NajadeNoResult";
    public static readonly string AA3_PolpoOnClickTrinketThree = "A_A3_PolpoOnClickTrinketThree";
    public static readonly string AA3_StonefishGivesLocationRecipeHorriblePotion = "A_A3_StonefishGivesLocationRecipeHorriblePotion";
    public static readonly string AA3_NormanLimesAndRaspberries = "A_A3_NormanLimesAndRaspberries";
    public static readonly string AA3_PascalQAnimals = "A_A3_PascalQAnimals";
    public static readonly string AA3_FlipflopGiveQuestFindSeaCow = "A_A3_FlipflopGiveQuestFindSeaCow";
    public static readonly string AA3_CalypsoJackGivesQuestActionPlan = "A_A3_CalypsoJackGivesQuestActionPlan";
    public static readonly string AA3_PascalGivesQuestGetFlamingosOffStage = "A_A3_PascalGivesQuestGetFlamingosOffStage";
    public static readonly string AA3_FlamingosWantMusic = "A_A3_FlamingosWantMusic";
    public static readonly string AA3_PascalOnStage = "A_A3_PascalOnStage";
    public static readonly string AA3_FlipFlopWantCoffee = "A_A3_FlipFlopWantCoffee";
    public static readonly string AA3_SeaCowGivesQuestGrowWakame = "A_A3_SeaCowGivesQuestGrowWakame";
    public static readonly string AA3_SeaCowUseIconWakame = "A_A3_SeaCowUseIconWakame";
    public static readonly string AA3_QAnimalsWantCleanliness = "A_A3_QAnimalsWantCleanliness";
    public static readonly string AA3_BalthasarGivesQuestFixShip = "A_A3_BalthasarGivesQuestFixShip";
    public static readonly string AA3_SiboldRefusesHelp = "A_A3_SiboldRefusesHelp";
    public static readonly string AA3_JackOnClickActionPlanCalypsoBar = "A_A3_JackOnClickActionPlanCalypsoBar";
    public static readonly string AA3_JackUseIconActionPlanCalypsoBar = "A_A3_JackUseIconActionPlanCalypsoBar";
    public static readonly string AA3_JackOnClickActionItemsCalypsoBar = "A_A3_JackOnClickActionItemsCalypsoBar";
    public static readonly string AA3_JackUseIconActionItemsCalypsoBar = "A_A3_JackUseIconActionItemsCalypsoBar";
    public static readonly string AA3_JackSaysThankYou = "A_A3_JackSaysThankYou";
    public static readonly string AA3_BalthasarReminderFixShip = "A_A3_BalthasarReminderFixShip";
    public static readonly string AA3_GastonMonkeyInTree = "A_A3_GastonMonkeyInTree";
    public static readonly string AA3_ArasUseIconKosmonMask = "A_A3_ArasUseIconKosmonMask";
    public static readonly string AA3_SpeurneusAboutAquamarines = "A_A3_SpeurneusAboutAquamarines";
    public static readonly string AA3_SiboldGivesQuestGetSnowmonkeysOut = "A_A3_SiboldGivesQuestGetSnowmonkeysOut";
    public static readonly string AA3_SnowmonkeyGivesQuestBuildIgloo = "A_A3_SnowmonkeyGivesQuestBuildIgloo";
    public static readonly string AA3_AtlanticPuffinGivesQuestSaveFopstaartjes = "A_A3_AtlanticPuffinGivesQuestSaveFopstaartjes";
    public static readonly string AA3_PoppyPuffinSavesFopstaartjesFail = "A_A3_PoppyPuffinSavesFopstaartjesFail";
    /// <summary>
    /// This value ends in "Suceed", as its field does, so EndsWith("Succeed") does not match it
    /// while it matches "A_A3_DraakjeTrainYourDragonSucceed". Use the field, or the exact text, for
    /// this key.
    /// </summary>
    public static readonly string AA3_PoppyPuffinSavesFopstaartjesSuceed = "A_A3_PoppyPuffinSavesFopstaartjesSuceed";
    public static readonly string AA3_FopstaartjeGivesQuestRecyclePlastic = "A_A3_FopstaartjeGivesQuestRecyclePlastic";
    public static readonly string AA3_SpeurneusUrgesRecycling = "A_A3_SpeurneusUrgesRecycling";
    public static readonly string AA3_SpeurneusGivesQuestRecycleTools = "A_A3_SpeurneusGivesQuestRecycleTools";
    public static readonly string AA3_SpeurneusOnClickRecycleTools = "A_A3_SpeurneusOnClickRecycleTools";
    public static readonly string AA3_SpeurneusFeedbackRecycleTools = "A_A3_SpeurneusFeedbackRecycleTools";
    public static readonly string AA3_SpeurneusUseIconRecycleTools = "A_A3_SpeurneusUseIconRecycleTools";
    public static readonly string AA3_AntwanGivesQuestWaterproofSuit = "A_A3_AntwanGivesQuestWaterproofSuit";
    public static readonly string AA3_AntwanGatekeeper = "A_A3_AntwanGatekeeper";
    public static readonly string AA3_SpeurneusGivesIglooBuildingBlocks = "A_A3_SpeurneusGivesIglooBuildingBlocks";
    public static readonly string AA3_SnowMonkeyUseIconIgloo = "A_A3_SnowMonkeyUseIconIgloo";
    public static readonly string AA3_PolpoUseIconTrinketThree = "A_A3_PolpoUseIconTrinketThree";
    public static readonly string AA3_SeaCowOnClickWakame = "A_A3_SeaCowOnClickWakame";
    public static readonly string AA3_ArasOnClickKosmonMask = "A_A3_ArasOnClickKosmonMask";
    public static readonly string AA3_HapRecipeNotFound = "A_A3_HapRecipeNotFound";
    public static readonly string AA3_HapGivesQuestMakeHorriblePotion = "A_A3_HapGivesQuestMakeHorriblePotion";
    public static readonly string AA3_NormanSellsRaspberries = "A_A3_NormanSellsRaspberries";
    public static readonly string AA3_NormanSellsLimes = "A_A3_NormanSellsLimes";
    public static readonly string AA3_HapFeedbackHorribleIngredients = "A_A3_HapFeedbackHorribleIngredients";
    public static readonly string AA3_HapUseIconHorribleIngredients = "A_A3_HapUseIconHorribleIngredients";
    public static readonly string AA3_HapOnClickHorribleIngredients = "A_A3_HapOnClickHorribleIngredients";
    public static readonly string AA3_HippieGivesQuestGetRainbowColorAgent = "A_A3_HippieGivesQuestGetRainbowColorAgent";
    public static readonly string AA3_HippieOnClickRainbowColorAgent = "A_A3_HippieOnClickRainbowColorAgent";
    public static readonly string AA3_HippieUseIconRainbowColorAgent = "A_A3_HippieUseIconRainbowColorAgent";
    public static readonly string AA3_HippieFeedbackRainbowColorAgent = "A_A3_HippieFeedbackRainbowColorAgent";
    public static readonly string AA3_FrogKendrickPlayForCalypso = "A_A3_FrogKendrickPlayForCalypso";
    public static readonly string AA3_NormanSellsPotatoes = "A_A3_NormanSellsPotatoes";
    
    //Act 4
    public static readonly string AA4_BalthasarGivesQuestMakeFarAwayGlass = "A_A4_BalthasarGivesQuestMakeFarAwayGlass";
    public static readonly string AA4_SiboldDoneFixShip = "A_A4_SiboldDoneFixShip";
    public static readonly string AA4_BalthasarOnClickInfraredLens = "A_A4_BalthasarOnClickInfraredLens";
    public static readonly string AA4_BalthasarUseIconInfraredLens = "A_A4_BalthasarUseIconInfraredLens";
    public static readonly string AA4_SpeurneusGivesQuestGetDry = "A_A4_SpeurneusGivesQuestGetDry";
    public static readonly string AA4_SelmaGivesQuestLightQulliq = "A_A4_SelmaGivesQuestLightQulliq";
    public static readonly string AA4_SpeurneusOnClickLitQulliq = "A_A4_SpeurneusOnClickLitQulliq";
    public static readonly string AA4_SpeurneusFeedbackQulliq = "A_A4_SpeurneusFeedbackQulliq";
    public static readonly string AA4_SpeurneusUseIconFirestone = "A_A4_SpeurneusUseIconFirestone";
    public static readonly string AA4_SpeurneusFeedbackFireBlubber = "A_A4_SpeurneusFeedbackFireBlubber";
    public static readonly string AA4_SpeurneusFeedbackNorthPoleCottonGrass = "A_A4_SpeurneusFeedbackNorthPoleCottonGrass";
    public static readonly string AA4_SelmaLookBehindDoors = "A_A4_SelmaLookBehindDoors";
    public static readonly string AA4_SainkhoOnClickPelts = "A_A4_SainkhoOnClickPelts";
    public static readonly string AA4_SainkhoUseIconPelts = "A_A4_SainkhoUseIconPelts";
    public static readonly string AA4_MickyNeedsFood = "A_A4_MickyNeedsFood";
    public static readonly string AA4_MickyOnClickFruit = "A_A4_MickyOnClickFruit";
    public static readonly string AA4_MickyUseIconFruit = "A_A4_MickyUseIconFruit";
    public static readonly string AA4_SainkhoOnClickChocolatePie = "A_A4_SainkhoOnClickChocolatePie";
    public static readonly string AA4_SainkhoUseIconChocolatePie = "A_A4_SainkhoUseIconChocolatePie";
    public static readonly string AA4_SpeurneusOnClickArcticSuitSpeurneus = "A_A4_SpeurneusOnClickArcticSuitSpeurneus";
    public static readonly string AA4_SpeurneusUseIconArcticSuitSpeurneus = "A_A4_SpeurneusUseIconArcticSuitSpeurneus";
    public static readonly string AA4_MickyFeedbackFruit = "A_A4_MickyFeedbackFruit";
    public static readonly string AA4_PolarBearGivesQuestConstructBridge = "A_A4_PolarBearGivesQuestConstructBridge";
    public static readonly string AA4_PenguinNoBuildingMaterial = "A_A4_PenguinNoBuildingMaterial";
    public static readonly string AA4_PolarBearGivesQuestStopMeltingIce = "A_A4_PolarBearGivesQuestStopMeltingIce";
    public static readonly string AA4_KwickyNeedsSweater = "A_A4_KwickyNeedsSweater";
    public static readonly string AA4_KwickyOnClickSweaters = "A_A4_KwickyOnClickSweaters";
    public static readonly string AA4_KwickyFeedbackSweaters = "A_A4_KwickyFeedbackSweaters";
    public static readonly string AA4_KwickyUseIconSweaters = "A_A4_KwickyUseIconSweaters";
    public static readonly string AA4_SelmaGivesQuestGetRemoteAndCanoe = "A_A4_SelmaGivesQuestGetRemoteAndCanoe";
    public static readonly string AA4_SpeurneusFindsCanoe = "A_A4_SpeurneusFindsCanoe";
    public static readonly string AA4_SelmaOnClickRemoteAndCanoe = "A_A4_SelmaOnClickRemoteAndCanoe";
    public static readonly string AA4_SelmaUseIconRemoteAndCanoe = "A_A4_SelmaUseIconRemoteAndCanoe";
    public static readonly string AA4_PebbelsGivesQuestSaveBalthasar = "A_A4_PebbelsGivesQuestSaveBalthasar";
    public static readonly string AA4_FlipFlopGetOxibellsTwo = "A_A4_FlipFlopGetOxibellsTwo";
    /// <summary>
    /// These two outcome keys put an underscore before "Fail" and "Succeed", unlike the Act 1
    /// Octopuzzle keys ("…OneFail"). EndsWith("_Fail") finds this key but not
    /// "A_A1_PolpoOctopuzzleOneFail".
    /// </summary>
    public static readonly string AA4_FlipFlopOxibellsTwo_Fail = "A_A4_FlipFlopOxibellsTwo_Fail";
    public static readonly string AA4_FlipFlopOxibellsTwo_Succeed = "A_A4_FlipFlopOxibellsTwo_Succeed";
    public static readonly string AA4_BalthasarOnClickOxibells = "A_A4_BalthasarOnClickOxibells";
    public static readonly string AA4_BalthasarUseIconOxibells = "A_A4_BalthasarUseIconOxibells";
    public static readonly string AA4_SpeurneusGivesQuestMathematicalFormula = "A_A4_SpeurneusGivesQuestMathematicalFormula";
    public static readonly string AA4_OculientjeMathematicalFormula = "A_A4_OculientjeMathematicalFormula";
    public static readonly string AA4_MonocleGivesQuestFindColorKey = "A_A4_MonocleGivesQuestFindColorKey";
    public static readonly string AA4_ArasColorKey = "A_A4_ArasColorKey";
    public static readonly string AA4_MonocleOnClickColorKey = "A_A4_MonocleOnClickColorKey";
    public static readonly string AA4_MonocleFeedbackColorKeyOne = "A_A4_MonocleFeedbackColorKeyOne";
    public static readonly string AA4_MonocleFeedbackColorKeyTwo = "A_A4_MonocleFeedbackColorKeyTwo";
    public static readonly string AA4_MonocleFeedbackColorKeyThree = "A_A4_MonocleFeedbackColorKeyThree";
    public static readonly string AA4_MonocleUseIconColorKey = "A_A4_MonocleUseIconColorKey";
    public static readonly string AA4_SpeurneusOnClickMathematicalFormula = "A_A4_SpeurneusOnClickMathematicalFormula";
    public static readonly string AA4_SpeurneusUseIconMathematicalFormula = "A_A4_SpeurneusUseIconMathematicalFormula";
    public static readonly string AA4_SelmaGladYoureBack = "A_A4_SelmaGladYoureBack";
    public static readonly string AA4_PolarBearMakesIceCream = "A_A4_PolarBearMakesIceCream";
    public static readonly string AA4_SikkiSnowmenIntroduction = "A_A4_SikkiSnowmenIntroduction";
    public static readonly string AA4_PolarBearGetDragon = "A_A4_PolarBearGetDragon";
    public static readonly string AA4_NajadeMQWalksDragons = "A_A4_NajadeMQWalksDragons";
    public static readonly string AA4_AntwanGatekeeper = "A_A4_AntwanGatekeeper";
    public static readonly string AA4_BabyDragonComesToIceCave = "A_A4_BabyDragonComesToIceCave";
    public static readonly string AA4_SoorakWarnsAboutHydira = "A_A4_SoorakWarnsAboutHydira";
    /// <summary>
    /// This pair ends in "_Fail" and "_Success". Other pairs use "Succeed", so a test for "Succeed"
    /// misses "A_A4_BabyDragonExtractAquamarines_Success".
    /// </summary>
    public static readonly string AA4_BabyDragonExtractAquamarines_Fail = "A_A4_BabyDragonExtractAquamarines_Fail";
    public static readonly string AA4_BabyDragonExtractAquamarines_Success = "A_A4_BabyDragonExtractAquamarines_Success";
    /// <summary>
    /// The Sikki pair is capitalized as "_Active" and "_Done", while the Act 1 and Act 2 timelocks
    /// use lowercase. Under the default case-sensitive comparison, EndsWith("_active") misses this
    /// key.
    /// </summary>
    public static readonly string AA4_SikkiTimelock_Active = "A_A4_SikkiTimelock_Active";
    public static readonly string AA4_SikkiTimelock_Done = "A_A4_SikkiTimelock_Done";
    /// <summary>
    /// This is the first of four keys numbered One to Four as words, for example
    /// "A_A4_ArasColorKeyTryFour". The separate Monocle feedback series runs only to Three, so a
    /// shared counter over both series cannot assume the same top number.
    /// </summary>
    public static readonly string AA4_ArasColorKeyTryOne = "A_A4_ArasColorKeyTryOne";
    public static readonly string AA4_ArasColorKeyTryTwo = "A_A4_ArasColorKeyTryTwo";
    public static readonly string AA4_ArasColorKeyTryThree = "A_A4_ArasColorKeyTryThree";
    public static readonly string AA4_ArasColorKeyTryFour = "A_A4_ArasColorKeyTryFour";
    public static readonly string AA4_NormanSellingFruit = "A_A4_NormanSellingFruit";

    //Act 5
    public static readonly string AA5_MQGivesQuestGetTerraMagnetica = "A_A5_MQGivesQuestGetTerraMagnetica";
    public static readonly string AA5_ArasGivesQuestMysteriousMonkey = "A_A5_ArasGivesQuestMysteriousMonkey";
    public static readonly string AA5_SpeurneusGivesQuestFindPolpo = "A_A5_SpeurneusGivesQuestFindPolpo";
    public static readonly string AA5_AntwanGatekeeper = "A_A5_AntwanGatekeeper";
    public static readonly string AA5_BabyTurtles_Succeed = "A_A5_BabyTurtles_Succeed";
    public static readonly string AA5_BabyTurtles_Fail = "A_A5_BabyTurtles_Fail";
    public static readonly string AA5_SiboldTestifies = "A_A5_SiboldTestifies";
    public static readonly string AA5_PandaBearTestifies = "A_A5_PandaBearTestifies";
    public static readonly string AA5_BennieBeaverTestifies = "A_A5_BennieBeaverTestifies";
    public static readonly string AA5_HippieHamsterTestifies = "A_A5_HippieHamsterTestifies";
    public static readonly string AA5_SolangeKnowsNothing = "A_A5_SolangeKnowsNothing";
    public static readonly string AA5_SikkiGivesQuestPurifyIceRiver = "A_A5_SikkiGivesQuestPurifyIceRiver";
    public static readonly string AA5_NajadeGivesQuestClearToxicWaste = "A_A5_NajadeGivesQuestClearToxicWaste";
    public static readonly string AA5_NajadeAnalyseSampleIceRiver = "A_A5_NajadeAnalyseSampleIceRiver";
    /// <summary>
    /// This is the first of three QAnimals keys (OnClick, Feedback, UseIcon) for "IronDrums". Four
    /// Norman keys below also end in "IronDrums", so EndsWith("IronDrums") matches all seven.
    /// </summary>
    public static readonly string AA5_QAnimalsOnClickIronDrums = "A_A5_QAnimalsOnClickIronDrums";
    public static readonly string AA5_QAnimalsFeedbackIronDrums = "A_A5_QAnimalsFeedbackIronDrums";
    public static readonly string AA5_QAnimalsUseIconIronDrums = "A_A5_QAnimalsUseIconIronDrums";
    public static readonly string AA5_NormanOrderIronDrums = "A_A5_NormanOrderIronDrums";
    public static readonly string AA5_NormanBuyIronDrums = "A_A5_NormanBuyIronDrums";
    public static readonly string AA5_NormanIronDrumsArrived = "A_A5_NormanIronDrumsArrived";
    public static readonly string AA5_NormanTransportIronDrums = "A_A5_NormanTransportIronDrums";
    public static readonly string AA5_KosmonRevealsTrueFace = "A_A5_KosmonRevealsTrueFace";
    public static readonly string AA5_MQOnClickTerraMagnetica = "A_A5_MQOnClickTerraMagnetica";
    public static readonly string AA5_MQUseIconTerraMagnetica = "A_A5_MQUseIconTerraMagnetica";
    public static readonly string AA5_SainkhoReminderBabyDragon = "A_A5_SainkhoReminderBabyDragon";
    public static readonly string AA5_PoppyTestifies = "A_A5_PoppyTestifies";
    public static readonly string AA5_SolangeHasBabyDragon = "A_A5_SolangeHasBabyDragon";
    public static readonly string AA5_SolangeOnClickBlanket = "A_A5_SolangeOnClickBlanket";
    public static readonly string AA5_SolangeUseIconBlanket = "A_A5_SolangeUseIconBlanket";
    public static readonly string AA5_DragonFree = "A_A5_DragonFree";
    public static readonly string AA5_PolpoGivesQuestNewSongForHydira = "A_A5_PolpoGivesQuestNewSongForHydira";
    public static readonly string AA5_NajadeKnowsMusicHydira = "A_A5_NajadeKnowsMusicHydira";
    public static readonly string AA5_HydiraOnClickMusicBox = "A_A5_HydiraOnClickMusicBox";
    public static readonly string AA5_HydiraUseIconMusicBox = "A_A5_HydiraUseIconMusicBox";
    public static readonly string AA5_HydiraGivesKeyBotanicGarden = "A_A5_HydiraGivesKeyBotanicGarden";
    public static readonly string AA5_MQThrowsParty = "A_A5_MQThrowsParty";
    
    //Act 1
    public static readonly string PA1_SpeurneusReunion = "P_A1_SpeurneusReunion";
    public static readonly string PA1_MQGivesQuestFindKeyEtcetera = "P_A1_MQGivesQuestFindKeyEtcetera";
    public static readonly string PA1_MQGivesQuestYourInvention = "P_A1_MQGivesQuestYourInvention";
    public static readonly string PA1_KosmonGivesQuestFindSaraAndSpybond = "P_A1_KosmonGivesQuestFindSaraAndSpybond";
    public static readonly string PA1_NyalaTalksDreamLine = "P_A1_NyalaTalksDreamLine";
    public static readonly string PA1_BettinaTalksProgramming = "P_A1_BettinaTalksProgramming";
    public static readonly string PA1_ZolaGivesQuestStopTimeFreeze = "P_A1_ZolaGivesQuestStopTimeFreeze";
    public static readonly string PA1_AlienRudyIntroduction = "P_A1_AlienRudyIntroduction";
    public static readonly string PA1_SaraIntroduction = "P_A1_SaraIntroduction";
    public static readonly string PA1_ElovTalksLycia = "P_A1_ElovTalksLycia";
    public static readonly string PA1_SaraGivesQuestMakeDreamMachine = "P_A1_SaraGivesQuestMakeDreamMachine";
    public static readonly string PA1_ZolaOnClickTablet = "P_A1_ZolaOnClickTablet";
    public static readonly string PA1_ZolaUseIconTablet = "P_A1_ZolaUseIconTablet";
    public static readonly string PA1_JimmySellsChewingGumMachine = "P_A1_JimmySellsChewingGumMachine";
    public static readonly string PA1_KosmonGivesQuestSwitchOnLycia = "P_A1_KosmonGivesQuestSwitchOnLycia";
    public static readonly string PA1_ArasFeedbackDreamMachine = "P_A1_ArasFeedbackDreamMachine";
    public static readonly string PA1_ArasOnClickDreamMachine = "P_A1_ArasOnClickDreamMachine";
    public static readonly string PA1_ArasUseIconDreamMachine = "P_A1_ArasUseIconDreamMachine";
    public static readonly string PA1_SpeurneusGivesQuestFindDreamsleepers = "P_A1_SpeurneusGivesQuestFindDreamsleepers";
    /// <summary>
    /// These five keys spell "DreamSleeper" with a capital S. The Speurneus keys around them spell
    /// "Dreamsleepers" with a lowercase s. A case-sensitive Contains("Dreamsleeper") misses these
    /// five, and Contains("DreamSleeper") misses the Speurneus ones.
    /// </summary>
    public static readonly string PA1_MQDreamSleeper = "P_A1_MQDreamSleeper";
    public static readonly string PA1_AlienRudyDreamSleeper = "P_A1_AlienRudyDreamSleeper";
    public static readonly string PA1_NyalaDreamSleeper = "P_A1_NyalaDreamSleeper";
    public static readonly string PA1_BettinaDreamSleeper = "P_A1_BettinaDreamSleeper";
    public static readonly string PA1_JimmyDreamSleeper = "P_A1_JimmyDreamSleeper";
    public static readonly string PA1_SpeurneusOnClickDreamsleepers = "P_A1_SpeurneusOnClickDreamsleepers";
    public static readonly string PA1_SpeurneusUseIconDreamsleepers = "P_A1_SpeurneusUseIconDreamsleepers";
    public static readonly string PA1_SpeurneusFeedbackDreamsleepers = "P_A1_SpeurneusFeedbackDreamsleepers";
    public static readonly string PA1_SaraTalksDreamsForLycia = "P_A1_SaraTalksDreamsForLycia";
    public static readonly string PA1_ElovRemindsDreamsForLycia = "P_A1_ElovRemindsDreamsForLycia";
    public static readonly string PA1_LyciaFeedbackTabletZola = "P_A1_LyciaFeedbackTabletZola";
    public static readonly string PA1_LyciaOnClickTabletZola = "P_A1_LyciaOnClickTabletZola";
    public static readonly string PA1_LyciaUseIconTabletZola = "P_A1_LyciaUseIconTabletZola";
    public static readonly string PA1_ElovGivesQuestFollowSongLines = "P_A1_ElovGivesQuestFollowSongLines";
    public static readonly string PA1_EsmeraldaTalksProtectingKosmon = "P_A1_EsmeraldaTalksProtectingKosmon";
    public static readonly string PA1_EsmeraldaTalksDelusionGlasses = "P_A1_EsmeraldaTalksDelusionGlasses";
    public static readonly string PA1_SaraTellsAboutBlueprint = "P_A1_SaraTellsAboutBlueprint";
    public static readonly string PA1_ArasAsksForPINCode = "P_A1_ArasAsksForPINCode";
    public static readonly string PA1_LyciaIntro = "P_A1_LyciaIntro";
    
    //Act 2
    public static readonly string PA2_ZolaMovesStone = "P_A2_ZolaMovesStone";
    public static readonly string PA2_KosmonGivesQuestThreateningletters = "P_A2_KosmonGivesQuestThreateningletters";
    public static readonly string PA2_LyciaUseIconFingerprints = "P_A2_LyciaUseIconFingerprints";
    public static readonly string PA2_ElovGivesQuestAnalyseWasilango = "P_A2_ElovGivesQuestAnalyseWasilango";
    public static readonly string PA2_LyciaGivesQuestMakeCrosswiseScanner = "P_A2_LyciaGivesQuestMakeCrosswiseScanner";
    public static readonly string PA2_LyciaFeedbackCrosswiseScanner = "P_A2_LyciaFeedbackCrosswiseScanner";
    public static readonly string PA2_LyciaUseIconCrosswiseScanner = "P_A2_LyciaUseIconCrosswiseScanner";
    public static readonly string PA2_LyciaGivesAnalysisWasilango = "P_A2_LyciaGivesAnalysisWasilango";
    public static readonly string PA2_ZolaGivesQuestOpenGateMetsaShrine = "P_A2_ZolaGivesQuestOpenGateMetsaShrine";
    public static readonly string PA2_SpeurneusGivesQuestGetTelepolserForElov = "P_A2_SpeurneusGivesQuestGetTelepolserForElov";
    public static readonly string PA2_MQGetTelepolserFromOffice = "P_A2_MQGetTelepolserFromOffice";
    public static readonly string PA2_ElovUseIconTelepolser = "P_A2_ElovUseIconTelepolser";
    public static readonly string PA2_IntroRaven = "P_A2_IntroRaven";
    public static readonly string PA2_RavenGivesQuestDismantleTimeThermos = "P_A2_RavenGivesQuestDismantleTimeThermos";
    public static readonly string PA2_WolfGivesQuestCloseTimeGate = "P_A2_WolfGivesQuestCloseTimeGate";
    public static readonly string PA2_KoeshTalksDarkSide = "P_A2_KoeshTalksDarkSide";
    public static readonly string PA2_SalvatorGivesQuestFindRainbowSerpent = "P_A2_SalvatorGivesQuestFindRainbowSerpent";
    public static readonly string PA2_DonkeyDenzellGivesQuestJangwaCocktail = "P_A2_DonkeyDenzellGivesQuestJangwaCocktail";
    public static readonly string PA2_DonkeyDenzellFeedbackJangwaCocktail = "P_A2_DonkeyDenzellFeedbackJangwaCocktail";
    public static readonly string PA2_DonkeyDenzellUseIconJangwaCocktail = "P_A2_DonkeyDenzellUseIconJangwaCocktail";
    public static readonly string PA2_DonkeyDenzellOnClickJangwaCocktail = "P_A2_DonkeyDenzellOnClickJangwaCocktail";
    public static readonly string PA2_LamaGivesApples = "P_A2_LamaGivesApples";
    public static readonly string PA2_RainbowSerpentGivesQuestReturnOriginalFire = "P_A2_RainbowSerpentGivesQuestReturnOriginalFire";
    public static readonly string PA2_WolfGatekeeperActTwo = "P_A2_WolfGatekeeperActTwo";
    /// <summary>
    /// This Raven timelock pair uses the lowercase "_active" and "_done" endings, like the A Act 1
    /// and Act 2 pairs.
    /// </summary>
    public static readonly string PA2_RavenTimelock_active = "P_A2_RavenTimelock_active";
    public static readonly string PA2_RavenTimelock_done = "P_A2_RavenTimelock_done";
    public static readonly string PA2_ElovOnClickTelepolser = "P_A2_ElovOnClickTelepolser";
    public static readonly string PA2_LyciaOnClickFingerprints = "P_A2_LyciaOnClickFingerprints";
    public static readonly string PA2_KosmonFeedbackThreateningletters = "P_A2_KosmonFeedbackThreateningletters";
    public static readonly string PA2_KosmonUseIconThreateningLetters = "P_A2_KosmonUseIconThreateningLetters";
    /// <summary>
    /// Both the field and the value read "KosmononClick" with a lowercase "on" after "Kosmon". An
    /// ordinal Contains("OnClick") misses this key, while it matches "P_A2_ElovOnClickTelepolser"
    /// and the other OnClick keys.
    /// </summary>
    public static readonly string PA2_KosmononClickThreateningLetters = "P_A2_KosmononClickThreateningLetters";
    
    //Act 3
    public static readonly string PA3_AlienRudyGivesQuestRemoveTelepolser = "P_A3_AlienRudyGivesQuestRemoveTelepolser";
    public static readonly string PA3_SaraTalksAlienRudyTelepolser = "P_A3_SaraTalksAlienRudyTelepolser";
    public static readonly string PA3_AlienRudyCriesForHelp = "P_A3_AlienRudyCriesForHelp";
    public static readonly string PA3_FreyaGivesQuestAcceleratePlanet = "P_A3_FreyaGivesQuestAcceleratePlanet";
    public static readonly string PA3_MetsaLyciaGivesQuestRestoreTimeLine = "P_A3_MetsaLyciaGivesQuestRestoreTimeLine";
    public static readonly string PA3_MonocleMakesAPBMorten = "P_A3_MonocleMakesAPBMorten";
    /// <summary>
    /// This Monocle timelock pair is capitalized "_Active" and "_Done", like the Sikki pair in A
    /// Act 4.
    /// </summary>
    public static readonly string PA3_MonocleTimelock_Active = "P_A3_MonocleTimelock_Active";
    public static readonly string PA3_MonocleTimelock_Done = "P_A3_MonocleTimelock_Done";
    public static readonly string PA3_RavenIntroducesEagle = "P_A3_RavenIntroducesEagle";
    public static readonly string PA3_RavenGivesQuestKeepFireBurning = "P_A3_RavenGivesQuestKeepFireBurning";
    public static readonly string PA3_RavenOnClickEldur = "P_A3_RavenOnClickEldur";
    public static readonly string PA3_RavenFeedbackEldur = "P_A3_RavenFeedbackEldur";
    public static readonly string PA3_HectorGivesQuestGarbageTruck = "P_A3_HectorGivesQuestGarbageTruck";
    /// <summary>
    /// This pair uses "_Succeed" and "_Fail" with underscores. In this class, the P outcome keys
    /// all use that form: here and in the Morten pair of Act 5.
    /// </summary>
    public static readonly string PA3_HectorGarbageTruck_Succeed = "P_A3_HectorGarbageTruck_Succeed";
    public static readonly string PA3_HectorGarbageTruck_Fail = "P_A3_HectorGarbageTruck_Fail";
    public static readonly string PA3_MQGivesQuestMakeEldur = "P_A3_MQGivesQuestMakeEldur";
    public static readonly string PA3_RavenUseIconEldur = "P_A3_RavenUseIconEldur";
    public static readonly string PA3_QueenViennaTalksMortenAndElov = "P_A3_QueenViennaTalksMortenAndElov";
    public static readonly string PA3_KosmonGivesQuestSearchKronmanHouse = "P_A3_KosmonGivesQuestSearchKronmanHouse";
    public static readonly string PA3_StigTalksArtefacts = "P_A3_StigTalksArtefacts";
    public static readonly string PA3_StigGivesQuestMysteriousObject = "P_A3_StigGivesQuestMysteriousObject";
    public static readonly string PA3_KosmonOnClickDesignTimeTravelMachine = "P_A3_KosmonOnClickDesignTimeTravelMachine";
    public static readonly string PA3_KosmonUseIconDesignTimeTravelMachine = "P_A3_KosmonUseIconDesignTimeTravelMachine";
    public static readonly string PA3_SpeurneusGivesQuestConvinceKosmon = "P_A3_SpeurneusGivesQuestConvinceKosmon";
    public static readonly string PA3_KangarooGatekeeper = "P_A3_KangarooGatekeeper";
    public static readonly string PA3_WolfOnClickImprintTimeTravelMachine = "P_A3_WolfOnClickImprintTimeTravelMachine";
    public static readonly string PA3_WolfUseIconImprintTimeTravelMachine = "P_A3_WolfUseIconImprintTimeTravelMachine";
    public static readonly string PA3_FreyaTalksMorten = "P_A3_FreyaTalksMorten";
    public static readonly string PA3_StigTalksRelicOne = "P_A3_StigTalksRelicOne";
    public static readonly string PA3_StigTalksRelicTwo = "P_A3_StigTalksRelicTwo";
    public static readonly string PA3_MQDiscoversCyrimexSchool = "P_A3_MQDiscoversCyrimexSchool";
    
    //Act 4
    public static readonly string PA4_MortenCallsTimeThieves = "P_A4_MortenCallsTimeThieves";
    public static readonly string PA4_AlienRudyThanksYou = "P_A4_AlienRudyThanksYou";
    public static readonly string PA4_ZebraLucGivesQuestFetchFather = "P_A4_ZebraLucGivesQuestFetchFather";
    public static readonly string PA4_BlackZebraRefusesHelp = "P_A4_BlackZebraRefusesHelp";
    public static readonly string PA4_ZebraLucIsOnHisOwn = "P_A4_ZebraLucIsOnHisOwn";
    public static readonly string PA4_MouseGivesQuestMakeFireHoopAndStage = "P_A4_MouseGivesQuestMakeFireHoopAndStage";
    public static readonly string PA4_MouseOnClickFireHoopAndStage = "P_A4_MouseOnClickFireHoopAndStage";
    public static readonly string PA4_MouseUseIconFireHoopAndStage = "P_A4_MouseUseIconFireHoopAndStage";
    public static readonly string PA4_LuckyGivesFire = "P_A4_LuckyGivesFire";
    public static readonly string PA4_FreyaGivesTwigs = "P_A4_FreyaGivesTwigs";
    public static readonly string PA4_HippoGivesStage = "P_A4_HippoGivesStage";
    public static readonly string PA4_MaxMauritzIntro = "P_A4_MaxMauritzIntro";
    public static readonly string PA4_MaxGivesQuestDistributeWaterBags = "P_A4_MaxGivesQuestDistributeWaterBags";
    /// <summary>
    /// The Max keys spell "WaterBag" with a capital B, while the seven other pairs that follow use
    /// "Waterbag". An ordinal EndsWith("Waterbag") misses these two keys, so a case-insensitive
    /// comparison is needed to cover all sixteen.
    /// </summary>
    public static readonly string PA4_MaxOnClickWaterBag = "P_A4_MaxOnClickWaterBag";
    public static readonly string PA4_MaxUseIconWaterBag = "P_A4_MaxUseIconWaterBag";
    public static readonly string PA4_LuckyLionOnClickWaterbag = "P_A4_LuckyLionOnClickWaterbag";
    public static readonly string PA4_LuckyLionUseIconWaterbag = "P_A4_LuckyLionUseIconWaterbag";
    public static readonly string PA4_CircusHippoOnClickWaterbag = "P_A4_CircusHippoOnClickWaterbag";
    public static readonly string PA4_CircusHippoUseIconWaterbag = "P_A4_CircusHippoUseIconWaterbag";
    public static readonly string PA4_CircusMouseTwoOnClickWaterbag = "P_A4_CircusMouseTwoOnClickWaterbag";
    public static readonly string PA4_CircusMouseTwoUseIconWaterbag = "P_A4_CircusMouseTwoUseIconWaterbag";
    public static readonly string PA4_HorseVictoriaOnClickWaterbag = "P_A4_HorseVictoriaOnClickWaterbag";
    public static readonly string PA4_HorseVictoriaUseIconWaterbag = "P_A4_HorseVictoriaUseIconWaterbag";
    public static readonly string PA4_BearMassisOnClickWaterbag = "P_A4_BearMassisOnClickWaterbag";
    public static readonly string PA4_BearMassisUseIconWaterbag = "P_A4_BearMassisUseIconWaterbag";
    public static readonly string PA4_BlackPantherOmarOnClickWaterbag = "P_A4_BlackPantherOmarOnClickWaterbag";
    public static readonly string PA4_BlackPantherOmarUseIconWaterbag = "P_A4_BlackPantherOmarUseIconWaterbag";
    /// <summary>
    /// In this pair, the UseIcon key is declared before the OnClick key, the reverse of the pairs
    /// above. Since every field is a literal, declaration order has no effect on values or lookups.
    /// </summary>
    public static readonly string PA4_ApeOlekUseIconWaterbag = "P_A4_ApeOlekUseIconWaterbag";
    public static readonly string PA4_ApeOlekOnClickWaterbag = "P_A4_ApeOlekOnClickWaterbag";
    public static readonly string PA4_SpeurneusGivesQuestDestroyTimeTravelMachine = "P_A4_SpeurneusGivesQuestDestroyTimeTravelMachine";
    public static readonly string PA4_MQOnClickDesignTimeTravelMachine = "P_A4_MQOnClickDesignTimeTravelMachine";
    public static readonly string PA4_MQUseIconDesignTimeTravelMachine = "P_A4_MQUseIconDesignTimeTravelMachine";
    public static readonly string PA4_ElovGivesQuestFindStoneOriginalFire = "P_A4_ElovGivesQuestFindStoneOriginalFire";
    public static readonly string PA4_MQGivesQuestFindScrewdriver = "P_A4_MQGivesQuestFindScrewdriver";
    public static readonly string PA4_MQOnClickScrewdriver = "P_A4_MQOnClickScrewdriver";
    public static readonly string PA4_MQFeedbackScrewdriver = "P_A4_MQFeedbackScrewdriver";
    public static readonly string PA4_MQUseIconScrewdriver = "P_A4_MQUseIconScrewdriver";
    public static readonly string PA4_ElovGivesQuestTurnStoneToFire = "P_A4_ElovGivesQuestTurnStoneToFire";
    public static readonly string PA4_ZolaGivesQuestFindEntranceOrigin = "P_A4_ZolaGivesQuestFindEntranceOrigin";
    public static readonly string PA4_SpybondGivesQuestFindKeyOriginGate = "P_A4_SpybondGivesQuestFindKeyOriginGate";
    public static readonly string PA4_CircusHippoTired = "P_A4_CircusHippoTired";
    public static readonly string PA4_OmarTired = "P_A4_OmarTired";
    public static readonly string PA4_MassisGatekeeper = "P_A4_MassisGatekeeper";
    public static readonly string PA4_SpybondOnClickKeyOriginGate = "P_A4_SpybondOnClickKeyOriginGate";
    public static readonly string PA4_SpybondFeedbackKeyOriginGate = "P_A4_SpybondFeedbackKeyOriginGate";
    /// <summary>
    /// This key has the "_Done" form with a capital D, like the Sikki and Monocle pairs.
    /// </summary>
    public static readonly string PA4_SpeurneusTimelock_Done = "P_A4_SpeurneusTimelock_Done";
    public static readonly string PA4_SpybondUseIconKeyOriginGate = "P_A4_SpybondUseIconKeyOriginGate";
    
    //Act 5
    public static readonly string PA5_SpybondTalksDesignFirestarter = "P_A5_SpybondTalksDesignFirestarter";
    public static readonly string PA5_RudyGivesQuestConstructFireStarter = "P_A5_RudyGivesQuestConstructFireStarter";
    public static readonly string PA5_KosmonGivesQuestGetWasilangos = "P_A5_KosmonGivesQuestGetWasilangos";
    /// <summary>
    /// Both the field and the value spell "OnCllick" with two l's. An ordinal Contains("OnClick")
    /// misses this key, while "…FeedbackWasilangos" and "…UseIconWasilangos" on the next lines are
    /// found by their own words.
    /// </summary>
    public static readonly string PA5_KosmonOnCllickWasilangos = "P_A5_KosmonOnCllickWasilangos";
    public static readonly string PA5_KosmonFeedbackWasilangos = "P_A5_KosmonFeedbackWasilangos";
    public static readonly string PA5_KosmonUseIconWasilangos = "P_A5_KosmonUseIconWasilangos";
    public static readonly string PA5_NyalaHappy = "P_A5_NyalaHappy";
    public static readonly string PA5_AlienRudyBringsBoosterChip = "P_A5_AlienRudyBringsBoosterChip";
    public static readonly string PA5_KosmonTellsElovFamily = "P_A5_KosmonTellsElovFamily";
    public static readonly string PA5_ZolaReadyForAction = "P_A5_ZolaReadyForAction";
    public static readonly string PA5_MortenCallsArmyTimeThieves = "P_A5_MortenCallsArmyTimeThieves";
    /// <summary>
    /// This pair uses "_Fail" and "_Succeed", matching the Hector pair of P Act 3.
    /// </summary>
    public static readonly string PA5_MortenDefeatTimeThieves_Fail = "P_A5_MortenDefeatTimeThieves_Fail";
    public static readonly string PA5_MortenDefeatTimeThieves_Succeed = "P_A5_MortenDefeatTimeThieves_Succeed";
    public static readonly string PA5_SpybondGivesQuestFindFireKey = "P_A5_SpybondGivesQuestFindFireKey";
    public static readonly string PA5_FreyaSaysGoodbye = "P_A5_FreyaSaysGoodbye";
    public static readonly string PA5_SpeurneusInvitesYouToCyrimexschool = "P_A5_SpeurneusInvitesYouToCyrimexschool";
    /// <summary>
    /// This is the last field. A new field added after it falls under the P Act 5 heading only by
    /// position; its group comes from the letter and act tag in its value.
    /// </summary>
    public static readonly string PA5_KosmonFinalSpeech = "P_A5_KosmonFinalSpeech";
    
}
