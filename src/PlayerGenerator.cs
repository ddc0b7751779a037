/*
 * Builds and dresses the player character and random NPC avatars from clothing parts listed in an
 * XML catalogue, combining each chosen part's meshes, materials and bones into one skinned mesh on
 * a character base. Start launches the catalogue parse and the animation bundle download side by
 * side. Configs map each BodyParts slot to a part id, with one config per gender; IsMale, derived
 * from currentBaseId, decides which one CurrentConfig reads and writes. Changes to a config go
 * through coroutines that wait on the shared _isLoading flag, load the needed parts in
 * LoadCurrentConfig, and then rebuild the mesh in ApplyConfig.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;

// This class acquires the character parts information from an XML, downloads assets bundles with the character parts
// textures, meshes, bones and material, then it combines the different parts to make a final model of the player, which is ready to be used in the game.

public sealed class PlayerGenerator : MonoSingleton<PlayerGenerator>
{
	static string _animationBundlePath;

	/// <summary>
	/// Built lazily from PathInfo.AssetbundleBaseURL on first read and cached afterwards.
	/// </summary>
	public static string AnimationBundlePath
	{
		get
		{
			if ( String.IsNullOrEmpty( _animationBundlePath ) )
			{
				_animationBundlePath = string.Format( "{0}playeranimations.assetbundle", PathInfo.AssetbundleBaseURL );
			}

			return _animationBundlePath;
		}
	}

	/// <summary>
	/// Paths relative to the character root, used with Transform.Find; the wrist and head paths
	/// extend the chest path.
	/// </summary>
	static readonly string chestTransformName = "root/pelvis/spine-waist/spine-midde/spine-chest";
	static readonly string wristTransformName = chestTransformName + "/neck/arm-right-clavicle/arm-right-upper/arm-right-lower/hand-right";
	static readonly string headTransformName = chestTransformName + "/neck/head";

	private Dictionary<BodyParts, string> activeMaleConfig = new Dictionary<BodyParts, string>();
	private Dictionary<BodyParts, string> activeFemaleConfig = new Dictionary<BodyParts, string>();

	/// <summary>
	/// Switches between the two gender configs by IsMale, so changing currentBaseId changes which
	/// dictionary every later read and write of CurrentConfig reaches.
	/// </summary>
	private Dictionary<BodyParts, string> CurrentConfig {
		get {
			return IsMale ? activeMaleConfig : activeFemaleConfig;
		}
		set {
			if ( IsMale ) {
				activeMaleConfig = value;
			} else {
				activeFemaleConfig = value;
			}
		}
	}

	/// <summary>
	/// Fallback part per slot; Top, Legging, Accesoire and Nose default to null, so those slots
	/// stay empty unless a part fills them.
	/// </summary>
	static readonly Dictionary<BodyParts, string> defaultBoy = new Dictionary<BodyParts, string>() {
				{BodyParts.Shirt, "default_tshirt"},
				{BodyParts.Pants, "default_pants"},
				{BodyParts.Hair, "default_hair"},
				{BodyParts.Shoes, "default_shoes"},
				{BodyParts.Sack, "default_sack"},
				{BodyParts.Skin, "default_skin"},
				{BodyParts.Top, null },
		{BodyParts.Legging, null },
		{ BodyParts.Accesoire, null },
		{ BodyParts.Nose, null }
	};


	static readonly Dictionary<BodyParts,string> defaultGirl = new Dictionary<BodyParts, string>() {
				{BodyParts.Shirt, "girl-default_tshirt"},
				{BodyParts.Pants, "girl-default_pants"},
				{BodyParts.Hair, "girl-default_hair"},
				{BodyParts.Shoes, "girl-default_shoes"},
				{BodyParts.Sack, "girl-default_sack"},
				{BodyParts.Skin, "girl-default_skin"},
				{BodyParts.Top, null },
		{BodyParts.Legging, null },
		{ BodyParts.Accesoire, null },
		{ BodyParts.Nose, null }
	};

	private string currentBaseId = maleBaseId;

	private readonly Dictionary<string, CharacterPartDesc> parts = new Dictionary<string, CharacterPartDesc>();
	/// <summary>
	/// Indexed by the int value of a part's DisplaySlot; each list is created in LoadXML, and its
	/// entries stay null until the XML has been parsed.
	/// </summary>
	private readonly List<CharacterPartDesc>[] partsByDisplaySlot = new List<CharacterPartDesc>[9];
	/// <summary>
	/// Per-slot cache of parts that are not PlayerExclusive, filled on first use by
	/// GetPartsForNpcCreation.
	/// </summary>
	private readonly List<CharacterPartDesc>[] partsForNpcCreation = new List<CharacterPartDesc>[9];

	/// <summary>
	/// Replaced by CollectMeshes with the eye textures of the skin part, then copied into the blink
	/// animator by AddBlinking.
	/// </summary>
	private Texture2D[] blinkTextures = new Texture2D[4];

	static readonly float PlayerHeight = 1.4f;
	static readonly float SkinWidth = 0.06f;

	/// <summary>
	/// Set while LoadCurrentConfig runs; every coroutine that edits or applies the config waits
	/// until it is false.
	/// </summary>
	private bool _isLoading;

	static readonly string maleBaseId = "boy-avatar_base";
	static readonly string femaleBaseId = "girl-avatar_base";

	/// <summary>
	/// Maps a base id to its loaded prefab; a null value means LoadBaseId has started the download
	/// but has not finished it.
	/// </summary>
	private readonly Dictionary<string, GameObject> characterBases = new Dictionary<string, GameObject>();

	/// <summary>
	/// Chances that a female NPC wears a dress (0.5) or leggings (0.8); a male NPC gets neither.
	/// </summary>
	private readonly float pDress = 0.5f;
	private readonly float pLegging = 0.8f;

	/// <summary>
	/// Cached player instances, one per gender, reused when the gender is switched back.
	/// </summary>
	private GameObject male;
	private GameObject female;

	private bool isPlayerLoaded;

	private bool isXMLLoaded;
	private bool clothesAreLoaded;

	/// <summary>
	/// Fills the cache for the slot when it is missing or empty, then filters it by gender on every
	/// call; a part marked "both" matches either gender.
	/// </summary>
	private List<CharacterPartDesc> GetPartsForNpcCreation( int slotindex, bool isMale )
	{
		if( partsForNpcCreation[slotindex] == null || partsForNpcCreation[slotindex].Count == 0 )
		{
			partsForNpcCreation[slotindex] = new List<CharacterPartDesc>();
			foreach( var part in partsByDisplaySlot[slotindex] )
			{
				if( !part.PlayerExclusive )
				{
					partsForNpcCreation[slotindex].Add( part );
				}
			}
		}

		var candidates = new List<CharacterPartDesc>();
		foreach ( var part in partsForNpcCreation[slotindex] )
		{
			if ( ( part.Gender == "male" ) == isMale ||
				part.Gender == "both" )
			{
				candidates.Add( part );
			}
		}

		return candidates;
	}

	/// <summary>
	/// Returns null when no part fits; otherwise each candidate is equally likely, since
	/// Random.Range excludes the upper bound of the int range.
	/// </summary>
	private CharacterPartDesc GetRandomNpcPart( int slotindex, bool isMale )
	{
		var candidates = GetPartsForNpcCreation( slotindex, isMale );
		if ( candidates.Count == 0 )
		{
			return null;
		}
		var index = UnityEngine.Random.Range( 0, candidates.Count );
		return candidates[index];
	}

	public bool IsMale {
		get {
			return currentBaseId == maleBaseId;
		}
	}

	/// <summary>
	/// Returns a copy, so callers can edit it without touching the active config.
	/// </summary>
	public Dictionary<BodyParts, string> GetCurrentConfig()
	{
		return new Dictionary<BodyParts, string>( CurrentConfig );
	}

	public GameObject Character {
		get {
			return character;
		}
	}

	public bool IsPlayerLoaded
	{
		get
		{
			return isPlayerLoaded;
		}
	}

	public bool IsMaleLoaded
	{
		get
		{
			return male != null;
		}
	}
	public bool IsFemaleLoaded
	{
		get
		{
			return female != null;
		}
	}

	private GameObject character;
	private AssetBundle animationsBundle;

	public void Start()
	{
		// The two coroutines run concurrently; DoCreateCharacter waits for animationsBundle, and
		// NPC creation waits for isXMLLoaded.
		StartCoroutine( LoadXML() );
		StartCoroutine( LoadAnimData() );
	}

	public IEnumerator LoadAnimData()
	{
		yield return StartCoroutine( AssetBundleManager.Instance.DownloadAssetBundle( AnimationBundlePath ) );
		animationsBundle = AssetBundleManager.Instance.GetAssetBundle( AnimationBundlePath );
	}

	public IEnumerator LoadXML()
	{
		var wwwBundle = new WWW( PathInfo.AssetbundleBaseURL + "CharacterCustomizer.xml" );
		yield return wwwBundle;

		// On a download error the slot lists stay null and isXMLLoaded stays false, so NPC
		// creation keeps waiting.
		if( !String.IsNullOrEmpty( wwwBundle.error ) )
		{
			Debug.LogError( wwwBundle.error );
			yield break;
		}
		var xml = wwwBundle.text;
		wwwBundle.Dispose();
		for ( var i = 0; i < 9; i++ )
		{
			partsByDisplaySlot[i] = new List<CharacterPartDesc>();
		}
		var allparts = CharacterPartDesc.LoadFromXml( xml );
		foreach( var part in allparts )
		{
			// With duplicate ids the first part read is kept and later ones are only logged.
			if( parts.ContainsKey( part.Id ) )
			{
				Debug.LogError( string.Format( "Duplicate part id: {0}", part.Id ) );
			}
			else
			{
				parts.Add( part.Id, part );
				partsByDisplaySlot[(int)part.DisplaySlot].Add( part );
			}
		}
		isXMLLoaded = true;
	}

	/// <summary>
	/// Clears the flag first so DoCreateNPCAvatar waits until OnClothesReceived has merged the
	/// profile's clothing data.
	/// </summary>
	public void UpdateClothesInfo()
	{
		clothesAreLoaded = false;
		ProfileMan.Instance.GetData( "child/clothes", OnClothesReceived );
	}

	public void UpdateUnlockedParts( ref List<string> unlockedParts )
	{
		unlockedParts.Clear();
		// Unlocked means purchased or not for sale; the caller's list is emptied and refilled in
		// place.
		unlockedParts.AddRange( parts.Values.Where( part=>( part.Purchased || !part.ForSale ) ).Select( part=>part.Id ) );
	}

	/// <summary>
	/// Works on a copy of the slot list and walks it backwards, so RemoveAt never shifts an entry
	/// that has not been checked yet.
	/// </summary>
	public CharacterPartDesc[] GetPartsOfActiveGender( DisplaySlots displaySlot )
	{
		var parts = new List<CharacterPartDesc>( partsByDisplaySlot[ (int)displaySlot ] );
		var inBackpack = GameController.Story.BackPack.GetClothesInBackPack( IsMale );
		for ( int i=parts.Count-1; i>=0; i-- )
		{
			var part = parts[i];
			// A part that is currently worn is always kept, whatever its gender, sale or dressroom
			// flags.
			if ( CurrentConfig.Values.Contains( part.Id ) )
				continue;
			if ( ( part.Gender == "male" ) != IsMale && part.Gender != "both" )
			{
				parts.RemoveAt( i );
				continue;
			}
			// A part that is neither for sale nor purchased is shown only if it is in the
			// backpack, and then the InDressRoom check is skipped.
			if( !part.ForSale && !part.Purchased )
			{
				if ( !inBackpack.Contains( part.Id ) )
				{
					parts.RemoveAt( i );
				}
				continue;
			}
			if( !part.InDressRoom )
			{
				parts.RemoveAt( i );
			}
		}
		return parts.ToArray();
	}

	void OnClothesReceived( ProfileRequestData data )
	{
		// Ids unknown to the catalogue are ignored; the loaded flag is set even when the request
		// failed, so waiters are not blocked.
		if ( data.Error == ProfileErrors.None )
		{
			var clothesArray = data.JSON.GetArray( "array" );
			for ( int i = 0; i < clothesArray.Count(); i++ )
			{
				var cObj = clothesArray[i].Obj;
				var id = cObj["id"].Str;
				if ( parts.ContainsKey( id ) )
				{
					parts[id].SetDBData( cObj );
				}
			}
		}
		clothesAreLoaded = true;
	}

	/// <summary>
	/// Returns the first part of the slot whose id appears in any slot of the current config, or
	/// null when none does.
	/// </summary>
	public CharacterPartDesc GetActivePart( DisplaySlots slot )
	{
		CharacterPartDesc active = null;
		foreach ( var part in partsByDisplaySlot[(int)slot] )
		{
			if ( CurrentConfig.ContainsValue( part.Id ) )
			{
				active = part;
				break;
			}
		}
		return active;
	}

	public string GetActivePartId( DisplaySlots slot )
	{
		var active = GetActivePart( slot );
		return active==null ? null : active.Id;
	}

	/// <summary>
	/// Rebuilds with fromProfile false, so the other gender's in-memory config is used and nothing
	/// is reread from the profile.
	/// </summary>
	public void ChangeGender()
	{
		currentBaseId = (currentBaseId == maleBaseId ? femaleBaseId : maleBaseId);
		StartCoroutine( DoCreateCharacter( false ) );
	}

	/// <summary>
	/// The first caller adds a null placeholder before downloading, so later callers for the same
	/// id only wait for the prefab instead of starting a second download.
	/// </summary>
	IEnumerator LoadBaseId( string baseId )
	{
		if ( !characterBases.ContainsKey( baseId ) )
		{
			characterBases.Add( baseId, null );
			var url = string.Format( "{0}{1}.assetbundle", PathInfo.AssetbundleBaseURL, baseId );
			yield return StartCoroutine( AssetBundleManager.Instance.DownloadAssetBundle( url ) );
			var bundle = AssetBundleManager.Instance.GetAssetBundle( url );
			characterBases[baseId] = bundle.LoadAsset<GameObject>( baseId );
			// The bundle is unloaded with false, which keeps the loaded prefab usable while the
			// bundle itself is released.
			AssetBundleManager.Instance.Unload( url, false );
		}
		else
		{
			while ( characterBases[baseId] == null )
			{
				yield return null;
			}
		}
	}

	public void RemovePart( CharacterPartDesc part )
	{
		if( part != null )
		{
			StartCoroutine( DoRemovePart( part ) );
		}
	}

	/// <summary>
	/// Empties every slot the part occupies without refilling defaults; slots left null are skipped
	/// when the mesh is rebuilt.
	/// </summary>
	public IEnumerator DoRemovePart( CharacterPartDesc part )
	{
		while ( _isLoading )
		{
			yield return null;
		}
		foreach ( var slot in part.Slots )
		{
			CurrentConfig[slot] = null;
		}
		yield return StartCoroutine( DoApplyCurrentConfig() );
	}

	public void PurchasePart( string partId )
	{
		var jsonObj = new JSONObject();
		jsonObj.Add( "type", "cloth" );
		jsonObj.Add( "id", partId );
		ProfileMan.Instance.PutData( "child/purchase", jsonObj.ToString(), OnPurchaseConfirmed );
	}

	static void OnPurchaseConfirmed( ProfileRequestData data )
	{
		if ( data.Error == ProfileErrors.None )
		{
			Debug.Log( data.JSON.ToString() );
		}
	}

	public void ApplyPartInConfig( string partId )
	{
		StartCoroutine( DoApplyPart( partId, false ) );
	}

	public void ApplyPart( string partId )
	{
		StartCoroutine( DoApplyPart( partId, true ) );
	}

	/// <summary>
	/// With doApplyCurrentConfig false only CurrentConfig is edited, and loading and rebuilding are
	/// left to a later call.
	/// </summary>
	public IEnumerator DoApplyPart( string partId, bool doApplyCurrentConfig )
	{
		if ( partId == null || !parts.ContainsKey( partId ) )
		{
			Debug.LogWarning( string.Format( "Tried to apply a nonexisting part '{0}'", partId ) );
			yield break;
		}

		var toApply = parts[partId];
		var apply = false;
		// If every slot of the part already holds its id, the config is left alone and nothing is
		// rebuilt.
		foreach ( var slot in toApply.Slots )
		{
			if ( CurrentConfig[slot] != partId )
			{
				apply = true;
			}
		}
		if ( !apply )
		{
			yield break;
		}

		while ( _isLoading )
		{
			yield return null;
		}
		// Remove previous clothes
		foreach ( var conslot in toApply.Slots.Where( slot => CurrentConfig[slot] != null ) )
		{
			var oldPart = parts[CurrentConfig[conslot]];
			foreach ( var slot in oldPart.Slots )
			{
				CurrentConfig[slot] = null;
			}
		}
		foreach ( var slot in toApply.Slots )
		{
			CurrentConfig[slot] = partId;
		}
		// Refills every empty slot with the gender default; for example, removing a shirt by
		// wearing a multi-slot part and then a single-slot one gives the freed slot its default
		// again.
		foreach ( BodyParts slot in Enum.GetValues( typeof( BodyParts ) ) )
		{
			if ( CurrentConfig[slot] == null )
			{
				CurrentConfig[slot] = IsMale ? defaultBoy[slot] : defaultGirl[slot];
			}
		}

		if ( doApplyCurrentConfig )
		{
			yield return StartCoroutine( DoApplyCurrentConfig() );
		}
	}

	/// <summary>
	/// Waits for any running load, loads the parts of the current config and then rebuilds the
	/// active character's mesh.
	/// </summary>
	private IEnumerator DoApplyCurrentConfig()
	{
		while ( _isLoading )
		{
			yield return null;
		}
		
		yield return StartCoroutine( LoadCurrentConfig() );
		ApplyConfig( character );
	}

	public void ApplyNewConfig( Dictionary<BodyParts, string> newConfig )
	{
		StartCoroutine( DoApplyNewConfig( newConfig ) );
	}

	public IEnumerator DoApplyNewConfig( Dictionary<BodyParts, string> newConfig )
	{
		while ( _isLoading )
		{
			yield return null;
		}
		// Copies newConfig into the active gender's config; the rebuild is started without waiting
		// for it.
		CurrentConfig = new Dictionary<BodyParts, string>( newConfig );
		StartCoroutine( DoApplyCurrentConfig() );
	}

	public bool IsActiveConfigLoaded
	{
		get {
			return IsConfigLoaded( CurrentConfig, currentBaseId);
		}
	}

	/// <summary>
	/// Returns false when the base was never requested; the key exists as soon as LoadBaseId
	/// starts, so the base prefab itself may still be loading. Empty slots and unknown ids do not
	/// count against the result.
	/// </summary>
	bool IsConfigLoaded( Dictionary<BodyParts, string> config, string baseId )
	{
		if ( !characterBases.ContainsKey( baseId ) )
		{
			return false;
		}
		var loaded = true;
		foreach ( var partId in config.Values )
		{
			if ( String.IsNullOrEmpty( partId ) )
			{
				continue;
			}
			if ( !parts.ContainsKey( partId ) )
			{
				Debug.LogError( "Failed to find part " + partId );
				continue;
			}

			if ( !parts[partId].IsLoaded )
			{
				loaded = false;
			}
		}
		return loaded;
	}


	/// <summary>
	/// Scans every part; returns false when the id is not in the catalogue.
	/// </summary>
	public bool IsInDressroomItem( string clothid )
	{
		var found = false;
		foreach ( var part in parts )
		{
			if ( part.Key == clothid )
			{
				found = part.Value.InDressRoom;
			}
		}
		return found;
	}

	public IEnumerator CreatePlayer()
	{
		yield return StartCoroutine( DoCreateCharacter( true ) );
	}

	public GameObject CreatePlayerModel()
	{
		return CreatePlayerModel( true );
	}

	/// <summary>
	/// Gives the instance a shadow from the animation bundle, placed at PlayerHeight and facing
	/// down, and a CharacterController whose centre is at 1.4 / 2 + 0.06 = 0.76.
	/// </summary>
	private GameObject CreatePlayerModel( bool applyconfig )
	{
		GameObject newCharacter = (GameObject)GameObject.Instantiate( characterBases[currentBaseId] );
		newCharacter.layer = LayerMask.NameToLayer( "Character" );
		var shadow = animationsBundle != null ? animationsBundle.LoadAsset<GameObject>( "PlayerShadow" ) : null;
		if ( shadow != null )
		{
			shadow = (GameObject)GameObject.Instantiate( shadow, Vector3.zero, Quaternion.LookRotation( Vector3.down ) );
			shadow.transform.parent = newCharacter.transform;
			shadow.transform.localPosition = new Vector3( 0, PlayerHeight, 0 );
		}
		var cc = newCharacter.AddComponent<CharacterController>();
		if ( cc != null )
		{
			cc.radius = 0.2f;
			cc.height = PlayerHeight;
			cc.center = new Vector3( 0, cc.height / 2 + SkinWidth, 0 );
		}
		if ( applyconfig )
		{
			ApplyConfig( newCharacter );
		}
		return newCharacter;
	}

	public GameObject CreatePlayerModelForHead()
	{
		return CreatePlayerModelForHead( true );
	}

	/// <summary>
	/// Like CreatePlayerModel but without shadow or controller, and it builds the mesh only from
	/// the Skin and Hair slots.
	/// </summary>
	private GameObject CreatePlayerModelForHead( bool applyconfig )
	{
		GameObject newCharacter = (GameObject)GameObject.Instantiate( characterBases[currentBaseId] );
		newCharacter.layer = LayerMask.NameToLayer( "Character" );
		if ( applyconfig )
		{
			ApplyHeadConfig( newCharacter );
		}
		return newCharacter;
	}

	/// <summary>
	/// Loads assetName from the singleton's animation bundle, so that bundle must already be
	/// loaded; a missing bone is logged and nothing is attached.
	/// </summary>
	static void AttachObject( GameObject player, string boneName, string assetName, Vector3 position, Quaternion rotation )
	{
		var bone = player.transform.Find( boneName );
		if ( bone == null )
		{
			Debug.LogErrorFormat( "Unknown bonename: {0}", boneName );
		}
		else
		{
			var baseObj = MonoSingleton<PlayerGenerator>.Instance.animationsBundle.LoadAsset<GameObject>( assetName );
			if ( baseObj != null )
			{
				var attachedObj = (GameObject)GameObject.Instantiate( baseObj );
				attachedObj.transform.SetParent( bone );
				attachedObj.transform.localPosition = position;
				attachedObj.transform.localRotation = rotation;
				attachedObj.transform.localScale = Vector3.one;
			}
		}
	}

	/// <summary>
	/// Reuses the cached instance for the current gender; the first instance per gender also gets
	/// head turning, the wrist effect, the balloon anchor, an audio listener and a sound handler.
	/// </summary>
	private IEnumerator DoCreateCharacter( bool fromProfile )
	{
		isPlayerLoaded = false;
		yield return StartCoroutine( LoadActiveConfig( fromProfile ) );
		while ( animationsBundle == null )
		{
			yield return null;
		}

		GameObject newCharacter = null;
		if ( IsMale && male != null )
		{
			newCharacter = male;
		}
		if ( !IsMale && female != null )
		{
			newCharacter = female;
		}
		if ( newCharacter == null )
		{
			newCharacter = CreatePlayerModel( false );
			if ( IsMale )
			{
				male = newCharacter;
			}
			else
			{
				female = newCharacter;
			}
			newCharacter.AddComponent<PlayerTurnHead>();

			AttachObject( newCharacter, wristTransformName, "WristEffect", new Vector3( 0.07f, -0.02f, 0 ), Quaternion.identity );

			// The extra chest attachment is added only when StoryGrade equals 6 at the moment this
			// gender's instance is first built.
			if ( GameController.Story.StoryGrade == 6 )
			{
				AttachObject( newCharacter, chestTransformName, "TimeRunner", new Vector3( -0.02f, 0.17f, 0 ), Quaternion.Euler( 295f, 270f, 180f ) );
			}

			var head = newCharacter.transform.Find( headTransformName );
			var balloonAnchor = new GameObject { name = GlobalNames.PlayerBalloonAnchor };
			balloonAnchor.transform.parent = head;
			balloonAnchor.transform.localPosition = new Vector3( -0.34f, 0.01f, 0 );

			var audioObject = new GameObject("AudioListener");
			audioObject.transform.parent = newCharacter.transform;
			audioObject.AddComponent<AudioListener>();
			audioObject.AddComponent<ListenerDirectionUpdater>();

			newCharacter.AddComponent<PlayerSoundHandler>();
		}

		ApplyConfig( newCharacter );

		GameObject previousCharacter = character;

		// A fresh instance has no PlayerController, so it copies the previous character's
		// controller, or gets a new one set to the scene's default state when no character existed
		// before.
		var controller = newCharacter.GetComponent<PlayerController>();
		if ( controller == null )
		{
			if ( previousCharacter != null )
			{
				controller = previousCharacter.GetComponent<PlayerController>().CopyTo( newCharacter );
			}
			else
			{
				controller = newCharacter.AddComponent<PlayerController>();
				controller.SetState( GameController.Story.SceneDefaultState, null );
			}
			var eqId = GameController.Story.CurrentForcedEquipable;
			if ( eqId != ActorId.None )
			{
				controller.Equip(eqId);
			}
		}
		
		// Deactivates the old character before activating the new one, so only one player is
		// active.
		if ( previousCharacter != null )
		{
			previousCharacter.SetActive( false );
		}
		newCharacter.SetActive( true );
		character = newCharacter;

		yield return GameController.Story.SoundBundleMan.LoadOnelinerBundle( string.Format( "{0}Avatar", IsMale ? "Male" : "Female" ) );

		// Notified only after the character is active and isPlayerLoaded is still false, then the
		// flag is set.
		SendMessage( "CharacterLoaded", SendMessageOptions.DontRequireReceiver );
		isPlayerLoaded = true;
	}

	/// <summary>
	/// Reuses an existing animator, points it at every material whose name contains "_eyes_", and
	/// copies each texture in blinkTextures into frames at the same index.
	/// </summary>
	private void AddBlinking( GameObject newCharacter )
	{
		var animator = newCharacter.GetComponent<TextureSwapAnimatorBlinking>();
		if ( animator == null )
		{
			animator = newCharacter.AddComponent<TextureSwapAnimatorBlinking>();
		}
		foreach ( var material in newCharacter.gameObject.GetComponent<Renderer>().materials )
		{
			if (material.name.Contains("_eyes_"))
			{
				animator.SetMaterial(material);
			}
		}
		for ( var i=0; i<blinkTextures.Length; i++ )
		{
			animator.frames[i] = blinkTextures[i];
		}
	}

	/// <summary>
	/// Reading the profile waits until a profile exists and the catalogue holds parts, then
	/// rebuilds both gender configs, using the gender default for any slot the profile leaves
	/// empty.
	/// </summary>
	public IEnumerator LoadActiveConfig( bool fromProfile )
	{
		if ( fromProfile )
		{
			while ( !ProfileMan.HasProfile || parts.Count == 0 )
			{
				yield return null;
			}
			var profile = ProfileMan.Instance.Profile;
			if ( !clothesAreLoaded )
			{
				UpdateClothesInfo();
			}
			if ( !profile.HasAvatarInfo )
			{
				profile.UpdateAvatar();
				
				while ( !profile.HasAvatarInfo )
				{
					yield return null;
				}
			}
			activeMaleConfig.Clear();
			activeFemaleConfig.Clear();
			foreach ( BodyParts slot in Enum.GetValues( typeof( BodyParts ) ) )
			{
				var malePart = profile.GetMaleConfig( slot.ToString() );
				if ( string.IsNullOrEmpty( malePart ) )
				{
					malePart = defaultBoy[slot];
				}
				activeMaleConfig.Add( slot, malePart );

				var femalePart = profile.GetFemaleConfig( slot.ToString() );
				if ( string.IsNullOrEmpty( femalePart ) )
				{
					femalePart = defaultGirl[slot];
				}
				activeFemaleConfig.Add( slot, femalePart );
			}
			// The profile decides the active gender, so CurrentConfig points at the matching
			// config from here on.
			currentBaseId = profile.HasMaleAvatar ? maleBaseId : femaleBaseId;
		}
		yield return StartCoroutine( LoadCurrentConfig() );
	}

	/// <summary>
	/// Sets _isLoading for the whole run; the base is loaded first, then all known parts of the
	/// current config are started in parallel and polled once per frame until each reports
	/// IsLoaded.
	/// </summary>
	public IEnumerator LoadCurrentConfig()
	{
		_isLoading = true;

		yield return StartCoroutine( LoadBaseId( currentBaseId ) );
		var partsToLoad = new List<string>( CurrentConfig.Count );
		foreach ( var partId in CurrentConfig.Values )
		{
			if ( !string.IsNullOrEmpty( partId ) && parts.ContainsKey( partId ) )
			{
				partsToLoad.Add( partId );
			}
		}
		var nbPartsToLoad = partsToLoad.Count;
		for ( var i = 0; i < nbPartsToLoad; i++ )
		{
			StartCoroutine( parts[partsToLoad[i]].Load() );
		}
		var isLoaded = false;
		do
		{
			isLoaded = true;
			// Stops at the first part that is not loaded yet and yields a frame before checking
			// them all again.
			for ( var i = 0; isLoaded && i < nbPartsToLoad; i++ )
			{
				isLoaded = parts[partsToLoad[i]].IsLoaded;
			}
			if ( !isLoaded )
			{
				yield return null;
			}
		}
		while ( !isLoaded );
		_isLoading = false;
	}

	public string GetMaleConfig( BodyParts part )
	{
		return activeMaleConfig[part];
	}

	public string GetFemaleConfig( BodyParts part )
	{
		return activeFemaleConfig[part];
	}

	private void ApplyHeadConfig( GameObject newCharacter )
	{
		ApplyHeadConfig( newCharacter, CurrentConfig );
	}

	private void ApplyHeadConfig( GameObject newCharacter, Dictionary<BodyParts, string> config )
	{
		var combineInstances = new List<CombineInstance>();
		var materials = new List<Material>();
		var bones = new List<Transform>();
		var transforms = newCharacter.GetComponentsInChildren<Transform>();
		// Pairs from a dictionary are already unique by key, so this walks every slot and keeps
		// only Skin and Hair.
		foreach ( var slot in config.Distinct() )
		{
			if ( slot.Key != BodyParts.Skin && slot.Key != BodyParts.Hair )
				continue;
			if ( string.IsNullOrEmpty( slot.Value ) )
			{
				continue;
			}
			if ( !parts.ContainsKey( slot.Value ) )
			{
				continue;
			}
			CollectMeshes( slot.Value, config, materials, combineInstances, bones, transforms );
		}
		var smr = newCharacter.GetComponent<SkinnedMeshRenderer>();
		// A new Mesh is built on each call; submeshes are not merged, so each one keeps its own
		// material index, and transforms are not applied.
		smr.sharedMesh = new Mesh();
		smr.sharedMesh.CombineMeshes( combineInstances.ToArray(), false, false );

		smr.bones = bones.ToArray();
		smr.materials = materials.ToArray();
		// Bounds are fixed rather than computed: centred at 0.7 with size 1 by 1.4 by 1.
		smr.localBounds = new Bounds( new Vector3( 0.0f, PlayerHeight / 2, 0.0f ), new Vector3( 1.0f, PlayerHeight, 1.0f ) );
	}

	private void ApplyConfig( GameObject newCharacter )
	{
		ApplyConfig( newCharacter, CurrentConfig );
	}

	private void ApplyConfig( GameObject newCharacter, Dictionary<BodyParts, string> config )
	{
		var combineInstances = new List<CombineInstance>();
		var materials = new List<Material>();
		var bones = new List<Transform>();
		var transforms = newCharacter.GetComponentsInChildren<Transform>();
		// Distinct makes a part that fills several slots contribute its meshes once; unknown ids
		// are logged and skipped.
		foreach ( var partId in config.Values.Distinct() )
		{
			if ( string.IsNullOrEmpty( partId ) )
			{
				continue;
			}
			if ( !parts.ContainsKey( partId ) )
			{
				Debug.LogErrorFormat( "avatar config contains unknown partid {0}", partId );
				continue;
			}
			CollectMeshes( partId, config, materials, combineInstances, bones, transforms );
		}
		var smr = newCharacter.GetComponent<SkinnedMeshRenderer>();
		smr.sharedMesh = new Mesh();
		smr.sharedMesh.CombineMeshes( combineInstances.ToArray(), false, false );
		smr.bones = bones.ToArray();
		smr.materials = materials.ToArray();
		smr.localBounds = new Bounds( new Vector3( 0.0f, PlayerHeight / 2, 0.0f ), new Vector3( 1.0f, PlayerHeight, 1.0f ) );

		// Runs after CollectMeshes so that the skin part just collected has already set
		// blinkTextures.
		AddBlinking( newCharacter );
	}

	/// <summary>
	/// Appends into the shared lists in part order, one material per mesh and one combine instance
	/// per submesh, and also updates blinkTextures when the part is a skin.
	/// </summary>
	private void CollectMeshes( string partId, Dictionary<BodyParts,string> config, List<Material> materials, List<CombineInstance> combineInstances, List<Transform> bones, Transform[] transforms )
	{
		var part = parts[partId];
		if ( part.DisplaySlot == DisplaySlots.Skin )
		{
			blinkTextures = part.GetEyeTextures();
		}

		foreach ( var meshPart in part.Meshes )
		{
			// Top keeps a mesh only when the Top slot holds a part, NoTop only when it does not,
			// and NoLegging only when no legging is worn; any other condition always keeps the
			// mesh.
			switch ( meshPart.Condition )
			{
				case SlotCondition.Top:
					if ( !config.Keys.Contains( BodyParts.Top ) )
					{
						continue;
					}
					if ( string.IsNullOrEmpty( config[BodyParts.Top] ) )
					{
						continue;
					}
					break;
				case SlotCondition.NoTop:
					if ( config.Keys.Contains( BodyParts.Top ) && !string.IsNullOrEmpty( config[BodyParts.Top] ) )
					{
						continue;
					}
					break;
				case SlotCondition.NoLegging:
					if ( config.Keys.Contains( BodyParts.Legging ) && !string.IsNullOrEmpty( config[BodyParts.Legging] ) )
					{
						continue;
					}
					break;
			}

			var meshInstance = part.GetSkinnedMeshRenderer( meshPart.MeshId );
			if ( meshInstance == null )
			{
				Debug.LogErrorFormat( "SkinnedMeshRenderer of {0} was not found, loaded: {1}", meshPart.MeshId, part.IsLoaded );
				continue;
			}
			materials.Add( part.GetMaterial( meshPart.MeshId ) );

			for ( var j = 0; j < meshInstance.sharedMesh.subMeshCount; j++ )
			{
				var ci = new CombineInstance
				{
					mesh = meshInstance.sharedMesh,
					subMeshIndex = j
				};
				combineInstances.Add( ci );
			}

			var boneNames = part.GetBoneNames( meshPart.MeshId );

			// Each bone name is matched to the first transform in the character hierarchy with
			// that name; an unmatched name is logged and left out, so the bones list gets no entry
			// for it.
			foreach ( var boneName in boneNames )
			{
				var bone = false;
				foreach ( var t in transforms )
				{
					if ( t.name != boneName )
					{
						continue;
					}
					bones.Add( t );
					bone = true;
					break;
				}
				if ( !bone )
				{
					Debug.LogErrorFormat( "Found no transform for bone {0} with part {1}", boneName, partId );
				}
			}
		}
	}

	#region NPC creation

	/// <summary>
	/// The wrapper swallows a null callback, so the coroutine always gets a callable delegate.
	/// </summary>
	public void CreateNPCAvatar( bool isMale, Action<GameObject> callback )
	{
		StartCoroutine( DoCreateNPCAvatar( isMale, (go) => {
			if ( callback != null )
			{
				callback( go );
			}
		} ) );
	}


	/// <summary>
	/// Waits for the catalogue and the profile clothing data, loads the base and each chosen part
	/// one after another, then instantiates the base and dresses it.
	/// </summary>
	private IEnumerator DoCreateNPCAvatar( bool isMale, Action<GameObject> callback )
	{
		while ( !isXMLLoaded )
		{
			yield return null;
		}
		while ( !clothesAreLoaded )
		{
			yield return null;
		}

		var npcBaseId = isMale ? maleBaseId : femaleBaseId;
		yield return StartCoroutine( LoadBaseId( npcBaseId ) );
		// A failed base load is only logged; the code goes on to instantiate it anyway.
		if ( characterBases[npcBaseId] == null )
		{
			Debug.LogError( "Failed to load " + npcBaseId );
		}

		var randomConfig = GenerateRandomConfig( isMale );
		// Load resources
		foreach ( var partid in randomConfig.Values )
		{
			if ( partid != null && parts.ContainsKey( partid ) )
			{
				yield return StartCoroutine( parts[partid].Load() );
			}
		}

		GameObject newCharacter = (GameObject)GameObject.Instantiate( characterBases[npcBaseId] );
		ApplyConfig( newCharacter, randomConfig );

		if ( callback != null )
		{
			callback( newCharacter );
		}
	}

	private Dictionary<BodyParts, string> GenerateRandomConfig( bool isMale )
	{
		var config = new Dictionary<BodyParts, string>();
		var wearDress = !isMale && UnityEngine.Random.value < pDress;
		var wearLegging = !isMale && UnityEngine.Random.value < pLegging;

		// Walks display slot indices 0 to 8: slots 6 and 8 are never picked here, and slot 3 only
		// when a dress is worn.
		for ( var i = 0; i < 9; i++ )
		{
			if ( i == 2 && wearDress )
				continue; // No pants if wearing a dress
			if ( i == 5 && wearDress )
				continue; //No top if wearing a dress
			if ( i == 3 && !wearDress )
				continue;
			if ( i == 6 )
				continue;
			if ( i == 8 )
				continue; 
			// The count covers all parts, exclusive ones included, while GetRandomNpcPart filters
			// out exclusive parts, so a null result is still possible and is skipped.
			if ( i >= partsByDisplaySlot.Count() || partsByDisplaySlot[i] == null )
				continue;
			var slotParts = partsByDisplaySlot[i].Count( p => ( p.Gender == "male" ) == isMale ||
				p.Gender == "both" );
			if ( slotParts == 0 )
			{
				continue;
			}
			var selected = GetRandomNpcPart( i, isMale );
			if ( selected == null )
			{
				continue;
			}
			// If a slot of the picked part is already taken, the earlier part keeps it and an
			// error is logged.
			foreach ( var slot in selected.Slots )
			{
				if ( !config.ContainsKey( slot ) )
				{
					config.Add( slot, selected.Id );
				}
				else
				{
					Debug.LogError( "Illegal NPC config" );
				}
			}
		}
		// Leggings come from display slot 6 and only from parts marked "female", so parts marked
		// "both" are never picked here; nothing is added when none exist.
		if ( wearLegging && !config.Keys.Contains( BodyParts.Legging ) && partsByDisplaySlot[6] != null )
		{
			var leggings = partsByDisplaySlot[6].Where( p => p.Gender == "female" ).ToArray();
			if ( leggings.Length>0 )
			{
				var index = UnityEngine.Random.Range( 0, leggings.Length );
				var selected = leggings[index];
				config.Add( BodyParts.Legging, selected.Id );
			}
		}
		return config;
	}
	#endregion
}
