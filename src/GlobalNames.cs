/// <summary>
/// Holds the exact strings the game matches by text: scene names for hub rooms, story locations,
/// cutscenes and mini-games, plus object tags, spawn point names, music tracks, marker states,
/// localisation keys and story behaviour class names. Every member is a public static readonly
/// field rather than a const, so values are read at run time and cannot be used as switch case
/// labels or attribute arguments. StoryNames lists seven entries with "Lornevel" at index 0.
/// ActNames holds "Act1" to "Act6" at indices 0 to 5, so a one-based act number such as DierieAct1
/// = 1 matches ActNames[0]. Casing, separators and spelling vary from value to value and often
/// differ from the field name, so callers should reference the field instead of retyping the text.
/// </summary>
public static class GlobalNames {
    /// <summary>
    /// The value "BalloonTarget" shares no word with the field name, so a text search for the
    /// object has to use "BalloonTarget".
    /// </summary>
    public static readonly string PlayerBalloonAnchor = "BalloonTarget";
    /// <summary>
    /// Default C# string comparison is case-sensitive, so the lowercase "navpoint" here and the
    /// capitalised "Shop" below must be matched exactly as written.
    /// </summary>
    public static readonly string NavTagName = "navpoint";
    public static readonly string ShopTagName = "Shop";

    // SCENE NAMES

    public static readonly string IntroSceneName = "Intro";
    public static readonly string InitiaSceneName = "Initia";
    public static readonly string CorridorSceneName = "Corridor";
    /// <summary>
    /// The value is "Repetitia", one letter longer than the field's "Repetita".
    /// RepetitaTeleportSpawn and ThemeRepetitia use the same longer spelling.
    /// </summary>
    public static readonly string RepetitaSceneName = "Repetitia";
    public static readonly string EducaSceneName = "Educa";
    public static readonly string EtceteraSceneName = "Etcetera";
    public static readonly string ArcadiaSceneName = "Arcadia";
    /// <summary>
    /// The value spells out "MadameQOffice", while the field shortens it to QOffice.
    /// </summary>
    public static readonly string QOfficeSceneName = "MadameQOffice";
    /// <summary>
    /// The value "DirecteursBureau" shares no word with the field name.
    /// </summary>
    public static readonly string KosmonOfficeSceneName = "DirecteursBureau";
    public static readonly string BibliaSceneName = "Biblia";
    public static readonly string DiscothecaSceneName = "Discotheca";

    /// <summary>
    /// These four room scenes each hold their field name minus the "SceneName" suffix, for example
    /// "ClassRoom".
    /// </summary>
    public static readonly string ClassRoomSceneName = "ClassRoom";
    public static readonly string RefectoriumSceneName = "Refectorium";
    public static readonly string StoreRoomSceneName = "StoreRoom";
    public static readonly string EngineRoomSceneName = "EngineRoom";

    public static readonly string SomniaSceneName = "Somnia";

    // STORY SCENE NAMES

    public static readonly string DierieAct1SceneName = "DierieACT1";
    /// <summary>
    /// Sub-location scenes extend the act's scene value: "DierieACT1" plus "BeeHive". Values write
    /// "ACT" in capitals, while the fields use "Act".
    /// </summary>
    public static readonly string DierieAct1BeeHiveSceneName = "DierieACT1BeeHive";
    /// <summary>
    /// Dierie act cutscenes follow the "Cadrage_Act_N" pattern, whereas Boomenie, Questie, Vernie
    /// and Planetapie use lowercase "cutscene_&lt;story&gt;_actN". A name built from one story's
    /// pattern does not fit this one.
    /// </summary>
    public static readonly string DierieAct1CutsceneName = "Cadrage_Act_1";

    public static readonly string DierieAct2SceneName = "DierieACT2";
    public static readonly string DierieAct2CutsceneName = "Cadrage_Act_2";

    public static readonly string DierieAct3SceneName = "DierieACT3";
    /// <summary>
    /// "DierieACT3CircusInterior" and Boomenie's "BoomenieCircusInterior" are separate scene values
    /// despite the shared suffix.
    /// </summary>
    public static readonly string DierieAct3CircusSceneName = "DierieACT3CircusInterior";
    public static readonly string DierieAct3CutsceneName = "Cadrage_Act_3";

    public static readonly string DierieAct4SceneName = "DierieACT4";
    public static readonly string DierieAct4CaveSceneName = "DierieACT4Cave";
    public static readonly string DierieAct4CutsceneName = "Cadrage_Act_4";

    public static readonly string DierieAct5SceneName = "DierieACT5";
    public static readonly string DierieAct5BathHouseSceneName = "DierieACT5BathHouse";
    /// <summary>
    /// Act 5 has two sub-scenes, and each value starts with "DierieACT5".
    /// </summary>
    public static readonly string DierieAct5ApenSalonSceneName = "DierieACT5ApenSalon";
    public static readonly string DierieAct5CutsceneName = "Cadrage_Act_5";

    public static readonly string BoomenieEntranceSceneName = "BoomenieEntrance";
    public static readonly string BoomenieCuronSceneName = "BoomenieCuron";
    public static readonly string BoomenieKoboldColonySceneName = "BoomenieKoboldColony";
    /// <summary>
    /// The busy beehive value writes "BeeHive" with a capital H.
    /// </summary>
    public static readonly string BoomenieBusyBeehiveSceneName = "BoomenieBusyBeeHive";
    /// <summary>
    /// The lazy beehive value is plain "BoomenieBeehive", with no "Lazy" and a lowercase h, so it
    /// differs from the busy one only by "Busy" and the letter case.
    /// </summary>
    public static readonly string BoomenieLazyBeehiveSceneName = "BoomenieBeehive";
    public static readonly string BoomenieElfHeightSceneName = "BoomenieElfHeight";
    public static readonly string BoomenieBeautyRoadTowerInteriorSceneName = "BoomenieBeautyRoadTowerInterior";
    public static readonly string BoomenieBeautyRoadSceneName = "BoomenieBeautyRoad";
    public static readonly string BoomenieWisdomFieldSceneName = "BoomenieWisdomField";
    public static readonly string BoomenieSpybondRuinSceneName = "BoomenieSpybondRuin";
    public static readonly string BoomenieSpybondChairSceneName = "BoomenieSpybondChair";
    public static readonly string BoomenieLuckyCaveSceneName = "BoomenieLuckyCave";
    public static readonly string BoomenieDarkCaveSceneName = "BoomenieDarkCave";
    /// <summary>
    /// The value writes "NightMareField", while the field has "NightmaresField".
    /// </summary>
    public static readonly string BoomenieNightmaresFieldSceneName = "BoomenieNightMareField";
    /// <summary>
    /// This field lacks the "SceneName" suffix of its neighbours, and its value equals the field
    /// name.
    /// </summary>
    public static readonly string BoomenieCircusInterior = "BoomenieCircusInterior";
    /// <summary>
    /// Boomenie act cutscene values use the lowercase "cutscene_boomenie_actN" form.
    /// </summary>
    public static readonly string BoomenieAct1CutsceneName = "cutscene_boomenie_act1";
    public static readonly string BoomenieAct2CutsceneName = "cutscene_boomenie_act2";
    public static readonly string BoomenieAct3CutsceneName = "cutscene_boomenie_act3";
    public static readonly string BoomenieAct5CutsceneName = "cutscene_boomenie_act5";

    /// <summary>
    /// The Questie scene fields have no "SceneName" suffix, and each value equals its field name.
    /// </summary>
    public static readonly string QuestieVillage = "QuestieVillage";
    public static readonly string QuestieCastle = "QuestieCastle";
    public static readonly string QuestieDiningRoom = "QuestieDiningRoom";
    public static readonly string QuestieEdge = "QuestieEdge";
    public static readonly string QuestieKnightsRoom = "QuestieKnightsRoom";
    public static readonly string QuestieLand = "QuestieLand";
    public static readonly string QuestieThroneRoom = "QuestieThroneRoom";
    public static readonly string QuestieTreasureRoom = "QuestieTreasureRoom";
    /// <summary>
    /// "KwoetTower" here and Vernie's "KwatTower" are distinct values that differ by one vowel.
    /// </summary>
    public static readonly string QuestieKwoetTowerExterior = "QuestieKwoetTowerExterior";
    public static readonly string QuestieKwoetTower = "QuestieKwoetTower";
    /// <summary>
    /// The act cutscene values run "cutscene_questie_act1" to "cutscene_questie_act5".
    /// </summary>
    public static readonly string QuestieAct1CutsceneName = "cutscene_questie_act1";
    public static readonly string QuestieAct2CutsceneName = "cutscene_questie_act2";
    public static readonly string QuestieAct3CutsceneName = "cutscene_questie_act3";
    public static readonly string QuestieAct4CutsceneName = "cutscene_questie_act4";
    public static readonly string QuestieAct5CutsceneName = "cutscene_questie_act5";
    // cutscene notifications
    public static readonly string QA1BendertCutscene = "cutscene_questie_bendertbakt";
    /// <summary>
    /// In these event cutscenes the act number appears only in the field prefix, such as QA4. The
    /// values carry just "cutscene_questie_" and an event word.
    /// </summary>
    public static readonly string QA4DragonToetopsCutscene = "cutscene_questie_toetops";
    public static readonly string QA4DragonVegetableBathCutscene = "cutscene_questie_vegetablebath";
    public static readonly string QA4DragonColdCapeCutscene = "cutscene_questie_coldcape";
    public static readonly string QA4PlugInMonocleCutscene = "cutscene_questie_pluginmonocle";
    public static readonly string QA5KwakOintmentCutscene = "cutscene_questie_kwakointment";
    public static readonly string QA5FireFreeBandageCutscene = "cutscene_questie_firefreebandage";

    /// <summary>
    /// As with Questie, each Vernie scene value equals its field name.
    /// </summary>
    public static readonly string VernieSwamp = "VernieSwamp";
    public static readonly string VernieCoffeeRoom = "VernieCoffeeRoom";
    public static readonly string VernieCrashSite = "VernieCrashSite";
    public static readonly string VernieKwatTower = "VernieKwatTower";
    public static readonly string VernieKwatTowerExterior = "VernieKwatTowerExterior";
    public static readonly string VernieLavaVillage = "VernieLavaVillage";
    public static readonly string VernieRocketInterior = "VernieRocketInterior";
    public static readonly string VernieSwitchRoom = "VernieSwitchRoom";
    public static readonly string VernieVolcano = "VernieVolcano";
    public static readonly string VernieDroedeldruidenCave = "VernieDroedeldruidenCave";
    public static readonly string VernieAct1CutsceneName = "cutscene_vernie_act1";
    public static readonly string VernieAct2CutsceneName = "cutscene_vernie_act2";
    public static readonly string VernieAct3CutsceneName = "cutscene_vernie_act3";
    public static readonly string VernieAct4CutsceneName = "cutscene_vernie_act4";
    public static readonly string VernieAct5CutsceneName = "cutscene_vernie_act5";

    // cutscene notifications
    public static readonly string VA1MoragStaf1Cutscene = "cutscene_vernie_moragstafeen";

    /// <summary>
    /// The VA3 cutscene values name their event only. The act number lives in the field prefix.
    /// </summary>
    public static readonly string VA3FreeArasCutscene = "cutscene_vernie_freearas";
    public static readonly string VA3CrashSiteBalloonsCutscene = "cutscene_vernie_crashsiteballoons";
    public static readonly string VA3CrashSiteBambooCutscene = "cutscene_vernie_crashsitebamboo";

    /// <summary>
    /// The value is the field's "AballonBalloonTrip" in lowercase after "cutscene_vernie_".
    /// </summary>
    public static readonly string VA4AballonBalloonTrip = "cutscene_vernie_aballonballoontrip";

    public static readonly string VA5DamFixed = "cutscene_vernie_damfixed";
    /// <summary>
    /// This value uses "breaklever", while the next one uses "fixlever", so the word forms are not
    /// parallel between the pair.
    /// </summary>
    public static readonly string VA5BrokeLever = "cutscene_vernie_breaklever";
    public static readonly string VA5FixLever = "cutscene_vernie_fixlever";
    public static readonly string VA5VolcanoWorks = "cutscene_vernie_volcanoworks";

    /// <summary>
    /// Most Aquarie scene values equal their field names. The exceptions are noted on the fields
    /// where they occur.
    /// </summary>
    public static readonly string AquarieAbyss = "AquarieAbyss";
    public static readonly string AquarieJalvitiaTower = "AquarieJalvitiaTower";
    public static readonly string AquarieCosmicMountain = "AquarieCosmicMountain";
    /// <summary>
    /// The value drops "Of" and reads "AquarieCaveHydira".
    /// </summary>
    public static readonly string AquarieCaveOfHydira = "AquarieCaveHydira";
    /// <summary>
    /// The field has no Aquarie prefix, but the value does: "AquarieAquaticLab".
    /// </summary>
    public static readonly string AquaticLabSceneName = "AquarieAquaticLab";
    public static readonly string AquariePortAquas = "AquariePortAquas";
    /// <summary>
    /// The value writes "Iceworld" with a lowercase w.
    /// </summary>
    public static readonly string AquarieIceWorld = "AquarieIceworld";

    /// <summary>
    /// "PlayerBeachSpawn" carries no Aquarie or Cosmic Mountain prefix, so only the field name ties
    /// it to that scene.
    /// </summary>
    public static readonly string AquarieCosmicMountainBeachSpawn = "PlayerBeachSpawn";

    /// <summary>
    /// These event values start with lowercase "cutscene_aquarie_". The Hydira vortex value and the
    /// act cutscenes below start with capitalised "Cutscene_Aquarie_".
    /// </summary>
    public static readonly string AA1TakeOffCutscene = "cutscene_aquarie_takeoff";
    public static readonly string AA1OpenGateCutscene = "cutscene_aquarie_opengate";
    public static readonly string AA1HydiraVortexCutscene = "Cutscene_Aquarie_HydiraVortexGenerator";

    /// <summary>
    /// The value mixes case: "speurneusDistracthydira" has a capital D only.
    /// </summary>
    public static readonly string AA2SpeurneusDistractsHydira = "cutscene_aquarie_speurneusDistracthydira";
    public static readonly string AA3CalypsoBarGrandOpening = "cutscene_aquarie_calypsobargrandopening";
    public static readonly string AA3PullFopstaartjesAshore = "cutscene_aquarie_pullfopstaartjesashore";

    /// <summary>
    /// The value keeps camel case, "TakeMickyAndKwickyHome", after a lowercase prefix.
    /// </summary>
    public static readonly string AA4TakeMickyAndKwickyHome = "cutscene_aquarie_TakeMickyAndKwickyHome";

    public static readonly string AA5NewSongForHydira = "cutscene_aquarie_newsongforhydira";
    public static readonly string AA5TheKiss = "cutscene_aquarie_thekiss";
    public static readonly string AA5TimeRunnerDone = "cutscene_aquarie_timerunnerdone";

    /// <summary>
    /// Aquarie act cutscenes are capitalised "Cutscene_Aquarie_ActN", unlike the lowercase act
    /// cutscene values of the other stories.
    /// </summary>
    public static readonly string AA1CutsceneAct1 = "Cutscene_Aquarie_Act1";
    public static readonly string AA2CutsceneAct2 = "Cutscene_Aquarie_Act2";
    public static readonly string AA3CutsceneAct3 = "Cutscene_Aquarie_Act3";
    public static readonly string AA4CutsceneAct4 = "Cutscene_Aquarie_Act4";
    public static readonly string AA5CutsceneAct5 = "Cutscene_Aquarie_Act5";

    public static readonly string PlanetapieJangwa = "PlanetapieJangwa";
    public static readonly string PlanetapieNdotoKoloni = "PlanetapieNdotoKoloni";
    /// <summary>
    /// The value writes "Cyrimexschool" with a lower-case s, unlike the field.
    /// </summary>
    public static readonly string PlanetapieCyrimexSchool = "PlanetapieCyrimexschool";
    public static readonly string PlanetapieMetsa = "PlanetapieMetsa";
    /// <summary>
    /// Like PlanetapieCyrimexSchool, this value writes "Cyrimexschool" with a lowercase s. It is a
    /// separate scene from that one.
    /// </summary>
    public static readonly string PlanetapieMetsaCyrimexschool = "PlanetapieMetsaCyrimexschool";
    public static readonly string PlanetapieMetsaOrigin = "PlanetapieMetsaOrigin";
    public static readonly string PlanetapieOfficeSpybond = "PlanetapieOfficeSpybond";
    public static readonly string PlanetapieJismondi = "PlanetapieJismondi";
    public static readonly string PlanetapieJismondiOrigin = "PlanetapieJismondiOrigin";

    /// <summary>
    /// Planetapie is the only story here with an "act0" cutscene value.
    /// </summary>
    public static readonly string PA0CutsceneAct0 = "cutscene_planetapie_act0";
    public static readonly string PA1RocketLandingCutscene = "cutscene_planetapie_rocketlanding";
    public static readonly string PA2CutsceneAct2 = "cutscene_planetapie_act2";

    public static readonly string PA1FlightToNdotoKoloni = "cutscene_planetapie_flighttondotokoloni";
    public static readonly string PA1FamilyReunionCutscene = "cutscene_planetapie_familyreunion";
    /// <summary>
    /// The field name keeps an inner "cutscene_" fragment, but the value follows the usual
    /// lowercase "cutscene_planetapie_" form.
    /// </summary>
    public static readonly string PA2cutscene_AttackTimeThiefOneCutscene = "cutscene_planetapie_attacktimethiefone";
    /// <summary>
    /// The field carries PA4, while the value says "attacktimethieftwo" and has no act number.
    /// </summary>
    public static readonly string PA4cutscene_AttackTimeThiefTwoCutscene = "cutscene_planetapie_attacktimethieftwo";
    public static readonly string PA4FightForTimeThermos = "cutscene_planetapie_fightfortimethermos";
    public static readonly string PA4SpybondReunion = "cutscene_planetapie_spybondreunion";
    
    public static readonly string PA5KosmonAndElovReunite = "cutscene_planetapie_kosmonandelovreunite";
    /// <summary>
    /// The three attack-time-thief values end in "one", "two" and "climax", not in numbers.
    /// </summary>
    public static readonly string PA5AttackTimeThiefClimax = "cutscene_planetapie_attacktimethiefclimax";
    public static readonly string PA5KickStartPlanet = "cutscene_planetapie_kickstartplanet";
    public static readonly string PA5GameOver = "cutscene_planetapie_gameover";

    /// <summary>
    /// The maze tag values are camel case, unlike the lowercase "navpoint" and capitalised "Shop"
    /// tags.
    /// </summary>
    public static readonly string MazeStartTagName = "mazeSelectedStart";
    public static readonly string MazeStopTagName = "mazeSelectedStop";
    public static readonly string MazeDoorTagName = "mazeDoor";
    /// <summary>
    /// This field holds only the shared leading text "Secretia", not a full scene name. Both spawn
    /// values below start with it, followed by an underscore.
    /// </summary>
    public static readonly string SecretiaScenePrefix = "Secretia";
    public static readonly string SecretiaOutSpawnName = "Secretia_Out";
    public static readonly string SecretiaCaughtSpawnName = "Secretia_Caught";

    // story names
    public static readonly string[] StoryNames = new string[] {
        "Lornevel",
        "Dierie",
        "Boomenie",
        "Questie",
        "Vernie",
        "Aquarie",
        "Planetapie"
    };

    // story act names
    public static readonly string[] ActNames = new string[] {
        "Act1",
        "Act2",
        "Act3",
        "Act4",
        "Act5",
        "Act6"
    };

    // mini-game scene names

    // Lornevel
    public static readonly string GameMatch3Name = "MatchThree";

    // Arcadia
    public static readonly string GameDrawName = "DrawGame";
    /// <summary>
    /// Two scene values belong to the dreams-catching game, one ending "Story" and one ending
    /// "Highscore".
    /// </summary>
    public static readonly string GameCatchDreams = "CatchingDreamsStory";
    public static readonly string GameCatchDreamsArcadia = "CatchingDreamsHighscore";

    // Dierie
    public static readonly string AnimalCatcher = "AnimalCatcherLevel1";
    /// <summary>
    /// AnimalCatcher's value ends in "Level1". These two replace that suffix with their own names.
    /// </summary>
    public static readonly string AnimalCatcherSchapelier = "AnimalCatcherSchapelier";
    public static readonly string AnimalCatcherNumberGame = "AnimalCatcherNumberGame";
    /// <summary>
    /// The value "SnotSorteerSpel" differs from the field name.
    /// </summary>
    public static readonly string GameSnotSorter = "SnotSorteerSpel";
    public static readonly string GarbageSortGame = "GarbageSortGame";
    /// <summary>
    /// This value and Planetapie's "Bibberspel_Telepolser" share the "Bibberspel_" prefix.
    /// </summary>
    public static readonly string GameEarring = "Bibberspel_Earring";
    /// <summary>
    /// The value ends in the digit 1.
    /// </summary>
    public static readonly string GameRunning = "Straatjezondereinde1";

    // Boomenie
    public static readonly string SavingMoleMelvin = "MollenTunnel";

    // Questie
    public static readonly string RedDeSchildpadjes = "RedDeSchildpadjes";

    // Vernie
    public static readonly string LekkendeLeiding = "LekkendeLeiding";
    /// <summary>
    /// The value "Barrels" is a general word with no Vernie prefix, so it can't be told apart by
    /// story prefix.
    /// </summary>
    public static readonly string VernieLavaVillageObstacle = "Barrels";
    
    

    public static readonly string FlamingFireProof = "VlammendeVuurproef";
    /// <summary>
    /// Field and value share no word. The Arcadia variant below appends "Arcadia" to
    /// "VliegendeVogel".
    /// </summary>
    public static readonly string DeKoerendeKoerier = "VliegendeVogel";
    public static readonly string DeKoerendeKoerierArcadia = "VliegendeVogelArcadia";

    // Aquarie
    public static readonly string AquarieMasterMind = "MasterMindPolpoScene";
    /// <summary>
    /// The value ends in "Discotheca", the same text as DiscothecaSceneName's whole value.
    /// </summary>
    public static readonly string AquarieReversedRainDance = "ReversedRainDanceDiscotheca";
    public static readonly string AquarieOxiBells = "OxiBells";
    public static readonly string AquarieTrainYourDragonCave = "TrainYourDragonCave";
    /// <summary>
    /// The ice variant inserts "Ice" before "Cave": "TrainYourDragonIceCave".
    /// </summary>
    public static readonly string AquarieTrainYourDragonIceCave = "TrainYourDragonIceCave";
    public static readonly string AquarieRiskyRescue = "RiskyRescue";

    // Planetapie
    public static readonly string AlienRudyTelepolser = "Bibberspel_Telepolser";
    /// <summary>
    /// This value appends "1" to AlienRudyTelepolser's "Bibberspel_Telepolser".
    /// </summary>
    public static readonly string AlienRudyTelepolserLevel = "Bibberspel_Telepolser1";
    /// <summary>
    /// The three battle scenes differ only in their final digit, 1 to 3.
    /// </summary>
    public static readonly string TimeThiefBattle1 = "TimeThiefBattle_1";
    public static readonly string TimeThiefBattle2 = "TimeThiefBattle_2";
    public static readonly string TimeThiefBattle3 = "TimeThiefBattle_3";

    // special mini-game helper scenes

    // Planetapie
    public static readonly string PlanetapieMastermindHacking = "MasterMindHackingScene";
    /// <summary>
    /// The three hub teleport spawn values follow three conventions: "repetitia_in" is lowercase
    /// with an underscore, "InitiaCenterSpawn" is camel case, and "educa in" has a space.
    /// </summary>
    public static readonly string RepetitaTeleportSpawn = "repetitia_in";
    public static readonly string InitiaTeleportSpawn = "InitiaCenterSpawn";
    public static readonly string EducaTeleportSpawn = "educa in";

    // Preloader
    public static readonly string PreloaderObjectName = "Preloader";

    // music
    public static readonly string Theme = "MainThemeShort";
    /// <summary>
    /// ThemeShort holds the same text as Theme, "MainThemeShort", so both fields name one track and
    /// an equality check cannot tell them apart.
    /// </summary>
    public static readonly string ThemeShort = "MainThemeShort";
    public static readonly string ThemeNature = "MainThemeNature";
    public static readonly string ThemeRepetitia = "RepetitiaTheme";
    /// <summary>
    /// The value "DirectorTheme" does not contain "Kosmon".
    /// </summary>
    public static readonly string ThemeKosmon = "DirectorTheme";

    // marker state
    public static readonly string NextBehaviour = "readyfornextbehaviour";
    /// <summary>
    /// Marker state values are lowercase words run together with no separators, as in
    /// "readyfornextbehaviour".
    /// </summary>
    public static readonly string MonocleStuckState = "monocleisstuck";

    /// <summary>
    /// Unlike the other values here, this one contains a space.
    /// </summary>
    public static readonly string IgnoreRaycastLayerName = "Ignore Raycast";

    // app localisation placeholders

    public static readonly string SomethingWentWrongMessage = "message_something_went_wrong";
    /// <summary>
    /// The two "message_" values are lowercase with underscores. The two error names below are
    /// Pascal case with no prefix.
    /// </summary>
    public static readonly string OutOfMoneyMessage = "message_not_enough_money";
    public static readonly string StateBrokenError = "PossibleStoryBreak";
    public static readonly string QuestIconsBrokenError = "QuestIconsBroken";
    /// <summary>
    /// The array lists five exact spellings: "%Naam%" and "%Speurder%" each in capitalised and
    /// lowercase form, and "%username%" in lowercase only. A case-sensitive match finds "%naam%"
    /// but not "%NAAM%" or "%Username%".
    /// </summary>
    public static readonly string[] UsernamePlaceholderStrings = new string[] { "%Naam%", "%naam%", "%Speurder%", "%speurder%", "%username%" };

    // ACT NUMBERS

    /// <summary>
    /// Act number as Story.CurrentAct counts it.
    /// </summary>
    public static readonly int DierieAct1 = 1;

    // SPAWN POINTS (the value is the spawn point's object name)

    public static readonly string CalypsoJackPortAquasIdleSpawn = "CalypsoJackPortAquasIdleSpawn";
    /// <summary>
    /// Each spawn value in this group equals its field name, so nameof on the field yields the same
    /// text.
    /// </summary>
    public static readonly string BalthasarPortAquasIdleSpawn = "BalthasarPortAquasIdleSpawn";
    public static readonly string PebbelsBeachIdleSpawn = "PebbelsBeachIdleSpawn";
    public static readonly string PebbelsPlasticBeachIdleSpawn = "PebbelsPlasticBeachIdleSpawn";
    public static readonly string ArasNavigatiaPilotSpawn = "ArasNavigatiaPilotSpawn";
    public static readonly string PoppyPlasticBeachIdleSpawn = "PoppyPlasticBeachIdleSpawn";
    public static readonly string PoppyBeachIdleSpawn = "PoppyBeachIdleSpawn";
    /// <summary>
    /// This is the one spawn value in the group that names the player rather than a character.
    /// </summary>
    public static readonly string PlayerSpawnAfterPuffinMinigame = "PlayerSpawnAfterPuffinMinigame";
    public static readonly string BalthasarCaveSleepSpawn = "BalthasarCaveSleepSpawn";
    public static readonly string BalthasarMadameQWorkingSpawn = "BalthasarMadameQWorkingSpawn";
    public static readonly string BeaverWaterfallIdleSpawn = "BeaverWaterfallIdleSpawn";

    // STORY BEHAVIOUR AND LOADER CLASS NAMES

    public static readonly string SBA_GorillaGeorgette_StartAct5_Loader = "SBA_GorillaGeorgette_StartAct5_Loader";
    /// <summary>
    /// Each behaviour value equals its field name.
    /// </summary>
    public static readonly string SBA_HapHamster_StartAct5_Loader = "SBA_HapHamster_StartAct5_Loader";
    public static readonly string SBA_HippieHamster_WithFlipAndFlop_Loader = "SBA_HippieHamster_WithFlipAndFlop_Loader";
    public static readonly string SBA_HippieHamster_StartAct5_Loader = "SBA_HippieHamster_StartAct5_Loader";
    public static readonly string SBA_Jalvitia_StartAct5_Loader = "SBA_Jalvitia_StartAct5_Loader";
    public static readonly string SBA_Hydira_StartAct5_Loader = "SBA_Hydira_StartAct5_Loader";
    public static readonly string SBA_Kwicky_WaitingForSweater_Loader = "SBA_Kwicky_WaitingForSweater_Loader";
    public static readonly string SBA_Kwicky_NeedsASweater = "SBA_Kwicky_NeedsASweater";
    /// <summary>
    /// Some behaviours appear twice, with and without the "_Loader" suffix, and these are distinct
    /// strings. SBA_Kwicky_NeedsASweater and SBA_Kwicky_NeedsASweater_Loader are one such pair.
    /// </summary>
    public static readonly string SBA_Kwicky_BackHome_Loader = "SBA_Kwicky_BackHome_Loader";
    public static readonly string SBA_Kwicky_WaitingForSweater = "SBA_Kwicky_WaitingForSweater";
    public static readonly string SBA_MickyAndKwicky_WearingSweater = "SBA_MickyAndKwicky_WearingSweater";
    public static readonly string SBA_LadderBridgeSpot_PlaceLadders_Loader = "SBA_LadderBridgeSpot_PlaceLadders_Loader";
    public static readonly string SBA_LadderBridgeSpot_PlaceSecondLadder_Loader = "SBA_LadderBridgeSpot_PlaceSecondLadder_Loader";
    public static readonly string SBA_LitQulliq_AddCottonGrass_Loader = "SBA_LitQulliq_AddCottonGrass_Loader";
    public static readonly string SBA_LitQulliq_AddFireBlubber_Loader = "SBA_LitQulliq_AddFireBlubber_Loader";
    public static readonly string SBA_MadameQ_StartAct5_Loader = "SBA_MadameQ_StartAct5_Loader";
    public static readonly string SBA_MadameQ_WalkingWithTheDragons_Loader = "SBA_MadameQ_WalkingWithTheDragons_Loader";
    public static readonly string SBA_Kwicky_NoMoreChocolate_Loader = "SBA_Kwicky_NoMoreChocolate_Loader";
    public static readonly string SBA_LitQulliq_LightQulliq_Loader = "SBA_LitQulliq_LightQulliq_Loader";
    public static readonly string SBA_Kwicky_NeedsASweater_Loader = "SBA_Kwicky_NeedsASweater_Loader";
    /// <summary>
    /// This is the non-loader partner of SBA_LitQulliq_AddCottonGrass_Loader, declared earlier.
    /// </summary>
    public static readonly string SBA_LitQulliq_AddCottonGrass = "SBA_LitQulliq_AddCottonGrass";
    public static readonly string SBA_MickyAndKwicky_NoMoreChocolateSpots = "SBA_MickyAndKwicky_NoMoreChocolateSpots";
    /// <summary>
    /// This is the non-loader partner of SBA_LadderBridgeSpot_PlaceLadders_Loader. The
    /// second-ladder loader has no non-loader entry here.
    /// </summary>
    public static readonly string SBA_LadderBridgeSpot_PlaceLadders = "SBA_LadderBridgeSpot_PlaceLadders";
    public static readonly string SBA_LitQulliq_GoneAgain_Loader = "SBA_LitQulliq_GoneAgain_Loader";
    /// <summary>
    /// This is the non-loader partner of SBA_LitQulliq_LightQulliq_Loader.
    /// SBA_LitQulliq_QulliqIsLit next has no loader form here.
    /// </summary>
    public static readonly string SBA_LitQulliq_LightQulliq = "SBA_LitQulliq_LightQulliq";
    public static readonly string SBA_LitQulliq_QulliqIsLit = "SBA_LitQulliq_QulliqIsLit";
    public static readonly string SBA_MadameQ_BackInHerOfficeWriting_Loader = "SBA_MadameQ_BackInHerOfficeWriting_Loader";
    public static readonly string SBA_Memo_StartAct5_Loader = "SBA_Memo_StartAct5_Loader";
}
