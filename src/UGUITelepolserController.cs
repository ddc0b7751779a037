/*
 * Builds and shows the map panel. Open loads the map prefab for the current scene from an asset
 * bundle, caches it in _maps, makes it the scroll view's content and then fills it with icons.
 * Icons are grouped per map nav point in LayoutGroup instances held in _iconGroups, and these
 * groups are destroyed and rebuilt on every SetMap. Maps flagged isSecretia get nav points
 * generated from tagged scene objects plus maze icons; other maps get actor and scene-state quest
 * icons for every scene that shares the map. The player icon is then placed at the nearest nav
 * point and becomes the zoom target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Story;
using Lornevel.UI;

public class UGUITelepolserController : UGUIBasePanelController
{
    #region Inspector Fields

    public UGUINavigatableMap navigatableMap;
    public UGUITelepolserIcon iconPrototype;
    /// <summary>
    /// CreateSpriteBasedIcon looks sprites up here by name, so the maze icons need sprites named
    /// "Start", "Stop" and "Lock".
    /// </summary>
    public Sprite[] icons;

    public GameObject questGiverIconPrefab;
    public GameObject questTargetIconPrefab;
    public GameObject playerIconPrefab;
    public GameObject mainCharacterIconPrefab;

    public ScrollRect mapContainer;

    /// <summary>
    /// Template cloned once per nav point in PlaceIconOnMap, where each clone is activated.
    /// </summary>
    public LayoutGroup iconGroupDummy;

    #endregion

    #region Fields

    /// <summary>
    /// Loaded map instances keyed by MapPrefabName. Entries are only ever added, and hidden maps
    /// stay parented under the scroll view so they can be reused.
    /// </summary>
    private Dictionary<string, UGUITelepolserMap> _maps = new Dictionary<string, UGUITelepolserMap>();

    /// <summary>
    /// Set only by CreatePlayerIcon. If no player nav is found, it keeps its earlier value.
    /// </summary>
    private RectTransform _playerIcon;

    /// <summary>
    /// One group per nav point, so several icons at the same point stack in one layout instead of
    /// overlapping.
    /// </summary>
    private Dictionary<TelepolserMapNav, LayoutGroup> _iconGroups = new Dictionary<TelepolserMapNav, LayoutGroup>();

    private GameObject[] _scenePoints;

    public static readonly string TelepolserPanelName = "TelepolserPanel";
    #endregion

    #region Properties

    /// <summary>
    /// Scene info may name the generic "LornevelMap"; the story then supplies which concrete Lornevel
    /// map to use.
    /// </summary>
    private static string MapPrefabName
    {
        get
        {
            var mapName = MonoSingleton<GameController>.Instance.CurrentSceneInfo.MapName;
            if (mapName == "LornevelMap")
            {
                mapName = GameController.Story.LornevelMap;
            }
            return mapName;
        }
    }

    /// <summary>
    /// The story bundle name is the current story name followed by "Maps.assetbundle"; both bundle
    /// paths start from PathInfo.AssetbundleBaseURL.
    /// </summary>
    private static string GeneralMapsAssetbundlePath { get { return string.Format("{0}GeneralMaps.assetbundle", PathInfo.AssetbundleBaseURL); } }
    private static string StoryMapsAssetbundlePath
    {
        get
        {
            return string.Format("{0}{1}Maps.assetbundle", PathInfo.AssetbundleBaseURL, MonoSingleton<GameController>.Instance.CurrentStoryName);
        }
    }

    public override bool BlurBackground { get { return true; } }
    public override bool BlockBackgroundMouseClicks { get { return true; } }
    public override bool DestroyOnClose { get { return true; } }

    /// <summary>
    /// Lornevel and Secretia maps come from the shared general bundle, all others from the story's
    /// own bundle.
    /// </summary>
    public bool IsLornevelMap { get { return MapPrefabName.Contains("LornevelMap_"); } }
    public bool IsSecretiaMap { get { return MapPrefabName.Contains("Secretia_"); } }

    /// <summary>
    /// Indexes _maps directly, which throws if LoadMap has not added an entry for the current map
    /// name.
    /// </summary>
    private UGUITelepolserMap CurrentMap { get { return _maps[MapPrefabName]; } }

    /// <summary>
    /// Finds all objects with the nav tag on first use and caches them until OnSceneLoaded clears
    /// the cache, so a new scene's objects are searched again.
    /// </summary>
    private GameObject[] ScenePoints
    {
        get
        {
            if (_scenePoints != null) { return _scenePoints; }
            _scenePoints = GameObject.FindGameObjectsWithTag(GlobalNames.NavTagName);
            return _scenePoints;
        }
    }

    #endregion

    #region Callbacks

    void Start()
    {
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
    }

    /// <summary>
    /// Removes the listener so the messenger no longer calls into this panel after it is destroyed.
    /// </summary>
    protected override void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        base.OnDestroy();
    }

    private void OnSceneLoaded(string scene)
    {
        _scenePoints = null;
    }

    #endregion

    #region Panel stuff

    /// <summary>
    /// Does nothing without a map name for the scene. Otherwise loading and populating run as a
    /// coroutine on this component, which OnExitClicked stops.
    /// </summary>
    void Open()
    {
        if (string.IsNullOrEmpty(MapPrefabName))
        {
            Debug.LogError("mapname not found in currentsceneinfo for '" + MonoSingleton<GameController>.Instance.CurrentScene + "'");
            return;
        }
        StartCoroutine(SetMap());
    }

    /// <summary>
    /// Lornevel and Secretia maps come from the general bundle and all others from the story
    /// bundle. If the bundle or the prefab is missing, it logs an error and ends without adding
    /// anything to _maps.
    /// </summary>
    IEnumerator LoadMap()
    {
        UnityEngine.Object mapPrefab = null;
        if (mapPrefab == null)
        {
            var url = (IsLornevelMap || IsSecretiaMap) ? GeneralMapsAssetbundlePath : StoryMapsAssetbundlePath;

            yield return StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(url));
            var bundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(url);
            if (bundle == null)
            {
                Debug.LogError(string.Format("Did not find assetbundle {0}?", url));
                yield break;
            }

            var request = bundle.LoadAssetWithSubAssetsAsync<GameObject>(MapPrefabName);
            yield return request;

            mapPrefab = request.asset;

            MonoSingleton<AssetBundleManager>.Instance.Unload(url, false);

            if (!mapPrefab) { Debug.LogError(string.Format("Failed to load map {0} from bundle {1}", MapPrefabName, url)); yield break; }
        }

        // SetParent keeps the world transform by default, so local position and scale are reset
        // afterwards to sit the map at the container's origin.
        var map = (GameObject)Instantiate(mapPrefab);
        map.name = MapPrefabName;
        map.transform.SetParent(mapContainer.transform);
        map.transform.localPosition = Vector3.zero;
        map.transform.localScale = Vector3.one;

        // Add throws on a duplicate key; SetMap calls LoadMap only when the key is absent.
        _maps.Add(MapPrefabName, map.GetComponent<UGUITelepolserMap>());
    }

    IEnumerator SetMap()
    {
        // Hides every cached map first so that only the current one ends up active.
        foreach (var go in _maps.Values.Select(m => m.gameObject)) { go.SetActive(false); }
        if (!_maps.ContainsKey(MapPrefabName))
        {
            yield return StartCoroutine(LoadMap());
        }
        var map = CurrentMap;

        if (map != null)
        {
            // PlaceIconOnMap reads this content's sizeDelta to compute anchors, so content must be
            // set before any icon is created.
            mapContainer.content = map.GetComponent<RectTransform>();
            map.gameObject.SetActive(true);

            var fitter = map.gameObject.GetComponent<AspectRatioFitter>();
            if (fitter == null) { fitter = map.gameObject.AddComponent<AspectRatioFitter>(); }
            // AspectMode.None keeps the fitter component present but stops it from changing the
            // map's size.
            fitter.aspectMode = AspectRatioFitter.AspectMode.None;

            // Destroying each group also destroys the icons parented to it, which clears the
            // previous display.
            foreach (var dict in _iconGroups.Values)
            {
                Destroy(dict.gameObject);
            }
            _iconGroups.Clear();

            if (map.isSecretia)
            {
                GenerateSecretiaNavs();
                AddMazeIcons();
            }
            else
            {
                if (map.MapPoints.Length == 0)
                {
                    Debug.LogWarningFormat(this.gameObject, "{0} has no points assigned. Is this intentional?", map.name);
                }
                // Level infos store the generic "LornevelMap" name, so every Lornevel variant
                // matches against that.
                var mapName = MapPrefabName.Contains("LornevelMap") ? "LornevelMap" : MapPrefabName;
                // Example: a prefab named "LornevelMap_A" is compared as "LornevelMap", so every
                // level info with that map name is collected. Actor icons are added before scene
                // icons, so in a shared group the actor icons are children first.
                var scenesOnMap = new List<string>();
                foreach (var levelInfo in MonoSingleton<GameController>.Instance.GetLevelInfos())
                {
                    if (levelInfo.MapName == mapName)
                    {
                        scenesOnMap.Add(levelInfo.Name);
                    }
                }
                AddActorIcons(scenesOnMap);
                AddSceneIcons(scenesOnMap);
            }

            // Uses the current-scene nav point nearest the player. If there is none, no player
            // icon is created.
            var playerNav = ClosestThisScene(MonoSingleton<GameController>.Instance.Player.transform.position);
            if (playerNav != null)
            {
                CreatePlayerIcon(playerNav);
            }

            // Sorting by world y in ascending order and moving each group to first sibling leaves
            // the highest group first in the hierarchy. Lower groups therefore render later and
            // appear on top.
            foreach (var layoutGroup in _iconGroups.Values.OrderBy(g => g.transform.position.y))
            {
                layoutGroup.transform.SetAsFirstSibling();
            }
            navigatableMap.ZoomTarget = _playerIcon;
            navigatableMap.PinChildElementsToMap();
            navigatableMap.ZoomOut();
        }
    }

    /// <summary>
    /// The MapPoints getter first collects any nav children, so points are generated only when the
    /// map has none. Each tagged scene object becomes a nav point: world x maps to map x and world
    /// z maps to map y. Example: with an x offset of 100 and an x scale of 2, a world x of 30 gives
    /// a local x of 160. Assigning MapPoints stores the array on the map, so later visits reuse it.
    /// </summary>
    private void GenerateSecretiaNavs()
    {
        if (CurrentMap.MapPoints == null ||
            CurrentMap.MapPoints.Length == 0)
        {
            var pointParent = new GameObject("points");
            pointParent.transform.parent = CurrentMap.transform;
            pointParent.transform.localPosition = Vector3.zero;
            pointParent.transform.localScale = Vector3.one;

            var points = new List<TelepolserMapNav>();
            foreach(var point in GameObject.FindGameObjectsWithTag(GlobalNames.NavTagName))
            {
                var pointObject = new GameObject("mapNavPoint" + points.Count);
                var mapNav = pointObject.AddComponent<TelepolserMapNav>();

                mapNav.locationName = point.name;
                // Tagging each point with the current scene lets ClosestThisScene match it.
                mapNav.scene = MonoSingleton<GameController>.Instance.CurrentScene;

                pointObject.transform.parent = pointParent.transform;
                pointObject.transform.localPosition = new Vector3(CurrentMap.pointGenerationXOffset + (point.transform.position.x * CurrentMap.pointGenerationXScale), CurrentMap.pointGenerationYOffset + (point.transform.position.z * CurrentMap.pointGenerationYScale), 0);
                pointObject.transform.localScale = Vector3.one * 13;

                points.Add(mapNav);
            }

            CurrentMap.MapPoints = points.ToArray();
        }
    }

    /// <summary>
    /// Places start and stop icons, plus a lock icon for each door that is discovered but not
    /// opened. Each icon goes at the current-scene nav point nearest its object.
    /// </summary>
    private void AddMazeIcons()
    {
        CreateSpriteBasedIcon("Start", ClosestThisScene(GameObject.FindWithTag(GlobalNames.MazeStartTagName).transform.position));
        CreateSpriteBasedIcon("Stop", ClosestThisScene(GameObject.FindWithTag(GlobalNames.MazeStopTagName).transform.position));
        var gameObjects = GameObject.FindGameObjectsWithTag(GlobalNames.MazeDoorTagName);
        foreach (var gameObject in gameObjects)
        {
            var script = gameObject.GetComponent<SecretiaDoorController>();
            if (script.Discovered && !script.Opened)
            {
                CreateSpriteBasedIcon("Lock", ClosestThisScene(gameObject.transform.position));
            }
        }

    }

    /// <summary>
    /// Merges quest-marker actors with the actors on this map's scenes. An actor that has no marker
    /// gets its current quest status. An actor that has a marker keeps the marker's type, unless
    /// its own status is QuestGiver, which replaces it.
    /// </summary>
    private void AddActorIcons(IEnumerable<string> scenesOnMap)
    {
        var aMan = GameController.Story.ActorMan;
        // Marker keys are object ids resolved to actors through the actor manager.
        var iconActorsDictionary = GameController.Story.QuestMan.GetMarkers().ToDictionary(kvp => aMan.FindActorByObjectId(kvp.Key), kvp => kvp.Value);
        var actors = aMan.GetActorsOnMap(scenesOnMap).ToArray();
        foreach (var actor in actors)
        {
            if (!iconActorsDictionary.ContainsKey(actor))
            {
                iconActorsDictionary.Add(actor, actor.State.CurrentQuestStatus);
            }
            else if (actor.State.CurrentQuestStatus == QuestNavInfo.QuestIconType.QuestGiver)
            {
                iconActorsDictionary[actor] = QuestNavInfo.QuestIconType.QuestGiver;
            }
        }

        if (MonoSingleton<GameController>.Instance.CurrentStoryFlag == Stories.LondonHospital)
        {
            AddMainCharacters(iconActorsDictionary);
        }

        foreach (var kvp in iconActorsDictionary)
        {
            AddActorIcon(kvp.Key, kvp.Value);
        }
    }

    private void AddMainCharacters(Dictionary<Actor, QuestNavInfo.QuestIconType> iconActorsDictionary)
    {
        AddMainCharacterIfNeeded(ActorId.Kosmon, iconActorsDictionary);
        AddMainCharacterIfNeeded(ActorId.MadameQ, iconActorsDictionary);
        AddMainCharacterIfNeeded(ActorId.Speurneus, iconActorsDictionary);
        AddMainCharacterIfNeeded(ActorId.Oculientje, iconActorsDictionary);
        AddMainCharacterIfNeeded(ActorId.Monocle, iconActorsDictionary);
    }

    /// <summary>
    /// Adds the MainCharacter type only when the actor is absent or Inactive, so quest giver and
    /// quest target types keep priority.
    /// </summary>
    private void AddMainCharacterIfNeeded(ActorId actorId, Dictionary<Actor, QuestNavInfo.QuestIconType> iconActorsDictionary)
    {
        var actor = GameController.Story.ActorMan.FindActorByObjectId(actorId);
        if (!iconActorsDictionary.ContainsKey(actor))
        {
            iconActorsDictionary.Add(actor, QuestNavInfo.QuestIconType.MainCharacter);
        }
        else if (iconActorsDictionary[actor] == QuestNavInfo.QuestIconType.Inactive)
        {
            iconActorsDictionary[actor] = QuestNavInfo.QuestIconType.MainCharacter;
        }
    }

    /// <summary>
    /// An actor whose instance is active in the hierarchy is placed at the nearest current-scene
    /// nav point. Otherwise it goes to a nav point in the actor's recorded scene, preferring the
    /// one named after its spawn point and falling back to the first. Types with no case below,
    /// such as Inactive, create no icon.
    /// </summary>
    private void AddActorIcon(Actor actor, QuestNavInfo.QuestIconType typeIcon)
    {
        TelepolserMapNav mapNav = null;
        if (actor.ActorInstance != null && actor.ActorInstance.activeInHierarchy)
        {
            mapNav = ClosestThisScene(actor.ActorInstance.transform.position);
            if (mapNav == null)
            {
                return;
            }
        }
        else
        {
            var potionalIcons = CurrentMap.MapPoints.Where(p => p.scene == actor.State.CurrentScene).ToArray();
            if (potionalIcons.Length == 0)
            {
                return;
            }
            mapNav = potionalIcons.FirstOrDefault(p => p.LocationName == actor.State.SpawnPoint);
            mapNav = mapNav == null ? potionalIcons.First() : mapNav;
        }

        switch (typeIcon)
        {
            case QuestNavInfo.QuestIconType.QuestGiver:
                CreateActorIcon(questGiverIconPrefab, actor, mapNav);
                break;
            case QuestNavInfo.QuestIconType.QuestTarget:
                CreateActorIcon(questTargetIconPrefab, actor, mapNav);
                break;
            case QuestNavInfo.QuestIconType.MainCharacter:
                CreateActorIcon(mainCharacterIconPrefab, actor, mapNav);
                break;
        }
    }

    /// <summary>
    /// For each scene on the map that has a state, each quest nav info places an icon with no actor
    /// at the nav point matching the scene name and Navpoint. Unknown nav points log a warning and
    /// are skipped.
    /// </summary>
    private void AddSceneIcons(IEnumerable<string> scenesOnMap)
    {
        var states = scenesOnMap.Select(s => GameController.Story.SceneStateMan.GetSceneState(s)).Where(s => s != null).ToArray();
        foreach (var state in states)
        {
            foreach (var navInf in state.QuestNavInfos)
            {
                var mapNav = CurrentMap.MapPoints.FirstOrDefault(mp => mp.scene == state.Name && mp.LocationName == navInf.Navpoint);
                if (mapNav == null)
                {
                    Debug.LogWarning(string.Format("Scenestate requests telepolser icon on scene:'{0}', spawn:'{1}'. No such nav was found", state.Name, navInf.Navpoint)); continue;
                }
                switch (navInf.NavType)
                {
                    case QuestNavInfo.QuestIconType.Inactive:
                        break;
                    case QuestNavInfo.QuestIconType.QuestGiver:
                        CreateActorIcon(questGiverIconPrefab, null, mapNav);
                        break;
                    case QuestNavInfo.QuestIconType.QuestTarget:
                        CreateActorIcon(questTargetIconPrefab, null, mapNav);
                        break;
                    case QuestNavInfo.QuestIconType.MainCharacter:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A missing sprite only logs an error; the icon is still placed and shows the prototype's own
    /// image.
    /// </summary>
    private void CreateSpriteBasedIcon(string spriteName, TelepolserMapNav mapNav)
    {
        var go = Instantiate(iconPrototype);
        go.name = spriteName;
        var icon = icons.FirstOrDefault(i => i.name == spriteName);
        if (icon == null)
        {
            Debug.LogError("Icon for " + spriteName + " not assigned to TelepolserController");
        }
        else
        {
            go.image.sprite = icon;
            go.image.SetNativeSize();
        }
        PlaceIconOnMap(go.GetComponent<RectTransform>(), mapNav);
    }

    private void CreatePlayerIcon(TelepolserMapNav mapNav)
    {
        _playerIcon = CreateIcon(playerIconPrefab, mapNav).GetComponent<RectTransform>();
    }

    private void CreateActorIcon(GameObject iconPrefab, Actor actor, TelepolserMapNav mapNav)
    {
        var go = CreateIcon(iconPrefab, mapNav);
        go.GetComponent<UGUITelepolserActorIcon>().SetActor(actor);
    }

    private GameObject CreateIcon(GameObject iconPrefab, TelepolserMapNav mapNav)
    {
        var icon = Instantiate(iconPrefab);
        var iconRT = icon.GetComponent<RectTransform>();
        PlaceIconOnMap(iconRT, mapNav);
        return icon;
    }

    /// <summary>
    /// Reuses the group for this nav point, or creates one at the nav point's world position. The
    /// group's anchored position is treated as measured from the map's centre and turned into a
    /// normalized anchor, so the group keeps its relative spot when the map resizes. Example: size
    /// (1000,800) and position (-250,100) give (250,500), then an anchor of (0.25,0.625).
    /// </summary>
    private void PlaceIconOnMap(RectTransform icon, TelepolserMapNav mapNav)
    {
        LayoutGroup layoutGroup;

        if (_iconGroups.ContainsKey(mapNav))
        {
            layoutGroup = _iconGroups[mapNav];
        }
        else
        {
            layoutGroup = Instantiate(iconGroupDummy);
            layoutGroup.gameObject.SetActive(true);
            layoutGroup.name = mapNav.scene + "_" + mapNav.LocationName;
            layoutGroup.transform.SetParent(CurrentMap.transform, false);
            layoutGroup.transform.localScale = Vector3.one;
            // World position is copied after parenting so the group sits exactly over the nav
            // point on the map.
            layoutGroup.transform.position = mapNav.transform.position;
            layoutGroup.GetComponent<RectTransform>().SetAsLastSibling();

            _iconGroups.Add(mapNav, layoutGroup);

            var iconGroupRT = layoutGroup.GetComponent<RectTransform>();

            var anchorPoint = iconGroupRT.anchoredPosition;
            anchorPoint += mapContainer.content.sizeDelta * 0.5f;
            anchorPoint.x /= mapContainer.content.sizeDelta.x;
            anchorPoint.y /= mapContainer.content.sizeDelta.y;

            iconGroupRT.anchorMin = iconGroupRT.anchorMax = anchorPoint;
            iconGroupRT.anchoredPosition = Vector2.zero;
        }

        // SetParent keeps the world scale, so scale is reset to one; the zero offset leaves the
        // group's layout to position the icon.
        icon.transform.SetParent(layoutGroup.transform);
        icon.transform.localScale = Vector3.one;
        icon.anchoredPosition3D = Vector3.zero;
    }

    /// <summary>
    /// Orders the cached scene nav objects by distance and returns the first current-scene map nav
    /// whose LocationName equals one of their names. Example: if A is 3 units away and B is 5, but
    /// only B has a map nav, B is returned. Returns null when nothing matches.
    /// </summary>
    private TelepolserMapNav ClosestThisScene(Vector3 position)
    {
        var mapPoints = CurrentMap.MapPoints.Where(p => p.scene == MonoSingleton<GameController>.Instance.CurrentScene).ToArray();
        if (mapPoints.Length > 0)
        {
            var scenePoints = ScenePoints.OrderBy(sp => Vector3.Distance(sp.transform.position, position)).ToArray();
            return scenePoints.Select(scenePoint => mapPoints.FirstOrDefault(mp => mp.LocationName == scenePoint.name)).FirstOrDefault(mapPoint => mapPoint != null);
        }
        else
        {
            Debug.LogWarningFormat("There are no map points in the current scene {0}", MonoSingleton<GameController>.Instance.CurrentScene);
            return null;
        }
    }

    #endregion

    #region Button callbacks

    /// <summary>
    /// Stops a map load that is still running before the base exit handling closes the panel.
    /// </summary>
    public override void OnExitClicked()
    {
        StopAllCoroutines();
        base.OnExitClicked();
    }

    #endregion
}
