/*
 * Runs a start screen for external games. A shared JSON list of game settings is fetched once from
 * the profile service, merged into the inspector-set GameInfo entries by id, and filtered by story
 * grade when the panel opens. The player browses games in a ring, and each scorable game's
 * highscores are fetched on first view and shown in three ten-row tables. Play purchases the game,
 * starts it with a copy of its parameters, and destroys the panel once the loading screen is fully
 * visible.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Lornevel.UI;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Loca;
using System.Collections;

[Serializable]
public class GameInfo{
	public string id;
	public string spawn;
	public string name;
	public Texture2D texture;
	public GameParams overwriteParams;
	public JSONArray myhighscores;
	public JSONArray groupHighscores;
	public JSONArray schoolHighscores;
	
	/// <summary>
	/// Cost, Scorable, MinimumGrade and TouchEnabled are filled from the fetched JSON by ParseCost,
	/// not from the inspector. Games with no matching id keep 0 and false.
	/// </summary>
	public int Cost { get; set; }
	public bool Scorable { get; set; }
	public int MinimumGrade { get; set; }
	public bool TouchEnabled { get; set; }
	
	/// <summary>
	/// Stays false for a scorable game until myhighscores is stored. A reply without myscores
	/// stores an empty array, which still counts.
	/// </summary>
	public bool HighscoresAvailable {
		get { return Scorable && myhighscores != null; }
	}
	/// <summary>
	/// Set after any highscore reply, failed or not, so that game is not requested again.
	/// </summary>
	public bool HighscoresChecked { get; set; }
}
public class UGUIGameStartController : UGUIBasePanelController{
	/// <summary>
	/// Static, so the list is shared by all instances and outlives a destroyed panel. Later panels
	/// skip the request.
	/// </summary>
	public static JSONArray jsonGameInfo;
	
	/// <summary>
	/// Id of the newest score from the last highscore reply, used to make its row blink.
	/// </summary>
	private int _lastHighscoreId = 0;
	/// <summary>
	/// Non-zero while a profile request may be pending. Each reply handler sets it back to 0.
	/// </summary>
	private int _requestId;
	
	public GameObject myScoreLine;
	public GameObject groupScoreLine;
	public GameObject schoolScoreLine;
	public GameObject largeBackground;
	public GameObject smallBackground;
	public Text title;
	public Text cost;
	public Text myCash;
	public RawImage gameTexture;
	
	public AudioClip openSound;
	public AudioClip purchaseSound;
	
	public GameObject highscoreAssets;
    private bool _playClicked = false;
	private int _index;
	
	public GameParams defaultParams;
	public List<GameInfo> games;
	/// <summary>
	/// Index of the game the panel was opened with, or -1 once the player browses away. Only that
	/// game's rows can blink.
	/// </summary>
	private int _playedGame = -1;

	public override bool DestroyOnClose {
		get {
			return true;
		}
	}


	public override bool BlurBackground {
		get { return true; }
	}

	/// <summary>
	/// Row 0 of each table is the inspector's line, and ResetScores fills the other nine with
	/// clones.
	/// </summary>
	private readonly GameObject[] _myScoreLines = new GameObject[10];
	private readonly GameObject[] _groupScoreLines = new GameObject[10];
	private readonly GameObject[] _schoolScoreLines = new GameObject[10];

	protected override void Awake() {
		base.Awake();
		ResetScores();
	}

	/// <summary>
	/// The null check on row 0 means clones are created only once. Later calls only hide the rows.
	/// </summary>
	private void ResetScores() {
		// Create new scorelines
		if(_myScoreLines[0] == null) {
			_myScoreLines[0] = myScoreLine;
			// Clones stack below the original at 14 units per row, so row 3 sits 42 units lower.
			for(int i = 1; i < 10; i++) {
				_myScoreLines[i] = (GameObject) Instantiate(myScoreLine);
				_myScoreLines[i].transform.SetParent(myScoreLine.transform.parent, false);
				_myScoreLines[i].transform.localPosition += Vector3.down * 14f * i;
			}
		}
		
		if(_groupScoreLines[0] == null) {
			_groupScoreLines[0] = groupScoreLine;
			for(int i = 1; i < 10; i++) {
				_groupScoreLines[i] = (GameObject) Instantiate(groupScoreLine);
				_groupScoreLines[i].transform.SetParent(groupScoreLine.transform.parent, false);
				_groupScoreLines[i].transform.localPosition += Vector3.down * 14f * i;
			}
		}
		
		if(_schoolScoreLines[0] == null) {
			_schoolScoreLines[0] = schoolScoreLine;
			for(int i = 1; i < 10; i++) {
				_schoolScoreLines[i] = (GameObject) Instantiate(schoolScoreLine);
				_schoolScoreLines[i].transform.SetParent(schoolScoreLine.transform.parent, false);
				_schoolScoreLines[i].transform.localPosition += Vector3.down * 14f * i;
			}
		}
		
		// Reset scorelines
		highscoreAssets.SetActive(false);
		foreach(var score in _myScoreLines) {
			score.SetActive(false);
		}
		foreach(var score in _groupScoreLines) {
			score.SetActive(false);
		}
		foreach(var score in _schoolScoreLines) {
			score.SetActive(false);
		}
	}
	
	private void Start () {
		// The first panel fetches the list. When it is already cached, costs are merged at once.
		if(jsonGameInfo == null)
			_requestId = ProfileMan.Instance.GetData("child/externalgames", OnExternalGamesReceived);
		else
			ParseCost();
	}
	
	protected override void OnDestroy(){
		base.OnDestroy ();
		// Cancels any outstanding request and removes the load-screen listener, so no callback
		// reaches a destroyed panel.
		if(_requestId > 0)
			ProfileMan.Instance.CancelRequest(_requestId);
		
		Messenger.RemoveListener(Messages.LoadScreenFullyVisible, OnLoadScreenVisible);
	}
	
	private void Open(object param) {
		PlayAudio(openSound, false);
		// The parameter is the id of the game to show first.
		StartCoroutine(DoOpen((string) param));
	}

	private IEnumerator DoOpen(string startWithGame) {
		// Polls each frame until OnExternalGamesReceived has stored the list.
		while (jsonGameInfo == null)
			yield return null;
		
		// Costs are merged before filtering because MinimumGrade comes from the list.
		ParseCost();
		
		var filteredGames = new List<GameInfo>();
		foreach(GameInfo game in games) {
			if(game.MinimumGrade <= GameController.Story.StoryGrade) {
				filteredGames.Add(game);
				if(game.id == startWithGame) {
					// The index counts within the filtered list. Without a match it keeps its
					// previous value, which is 0 on a fresh panel.
					_index = filteredGames.IndexOf(game);
					_playedGame = _index;
				}
			}
		}
		// The filtered list replaces games for the rest of this panel's life, so browsing and
		// lookups only see allowed games.
		games = filteredGames;
		UpdateGame();
	}
	
	private void OnExternalGamesReceived(ProfileRequestData data) {
		_requestId = 0;
		// Only the first successful reply is kept. A failed one leaves the list null.
		if(data.Error == ProfileErrors.None && jsonGameInfo == null)
		{
			jsonGameInfo = data.JSON.GetArray("array");
		}
	}

	private void ParseCost(){
		if(jsonGameInfo != null){
			for(int i = 0; i < jsonGameInfo.Length; i++){
				string id = jsonGameInfo[i].Obj.GetString("id");
				GameInfo info = GetInfoById(id);
				
				if(info != null){
					 var obj  = jsonGameInfo[i].Obj;
					info.Cost = (int) obj.GetNumber("cost");
					info.Scorable = obj.GetNumber("scorable") > 0;
					// Missing optional keys mean no grade limit and no touch support.
					info.MinimumGrade = obj.ContainsKey("min_grade")? (int) obj.GetNumber("min_grade") : 0;
					info.TouchEnabled = obj.ContainsKey("touch_enabled") ? obj.GetNumber("touch_enabled") > 0.0 : false;
					

				}
			}
		}
	}
	
	private GameInfo GetInfoById(string id){
		for(int i =  0; i < games.Count; i++){
			if(games[i].id == id){
				return games[i];
			}
		}
		return null;
	}
	
	public void OnNextClicked(){
		// Wraps around, so with 5 games index 4 goes to 0. Leaving the opened game also stops
		// last-score highlighting.
		_index = (_index + 1)%games.Count;
		_playedGame = -1;
		UpdateGame();
	}
	
	public void OnPrevClicked(){
		// Adding Count keeps the operand non-negative: from 0 with 5 games, (0 - 1 + 5) % 5 = 4.
		_index = (_index - 1 + games.Count)%games.Count;
		_playedGame = -1;
		UpdateGame();
	}
	public void OnPlayClicked()
	{
        // Prevents a second purchase from starting. DoStartGame clears the flag only when money
        // runs out.
        if(!_playClicked)
        {
            StartCoroutine(DoStartGame(games[_index]));
        }

        _playClicked = true;
	}
	
	private void UpdateGame(){
		title.text = games[_index].name;
		gameTexture.texture = games[_index].texture;
		cost.text = string.Format(TextLocalization.Get("ThisGameCostXCoins"), games[_index].Cost);
		// A reply still due is for the game shown before; OnScoresReceived would store it under this one.
		if(_requestId > 0)
			ProfileMan.Instance.CancelRequest(_requestId);
		// Non-scorable or already-checked games are drawn from what is stored.
		if(!games[_index].HighscoresChecked && games[_index].Scorable){
			_requestId = ProfileMan.Instance.GetData(string.Format("child/highscores/{0}", games[_index].id), OnScoresReceived);
		} else {
			UpdateScores();
		}
	}
	
	private void UpdateScores() {
		
		// Hides every row first, so rows from the previously shown game do not linger.
		ResetScores();
		
		bool scorable = games[_index].Scorable;
		smallBackground.SetActive(!scorable);
		largeBackground.SetActive(scorable);
		highscoreAssets.SetActive(scorable);
		
		if(scorable && games[_index].HighscoresAvailable) {
			UpdateHighscoreLines(games[_index].myhighscores, _myScoreLines, false);
			UpdateHighscoreLines(games[_index].groupHighscores, _groupScoreLines, true);
			UpdateHighscoreLines(games[_index].schoolHighscores, _schoolScoreLines, true);
		}
	}
	
	private void UpdateHighscoreLines(JSONArray scores, GameObject[] lines, bool highLightUser) {
		// Expects at most ten entries, one per row in lines.
		for(int i = 0; i < scores.Length; i++) {
			
			lines[i].SetActive(true);
			JSONObject score = scores[i].Obj;
			
			var uiScore = lines[i].GetComponent<UGUIGameStarterScoreLine>();
            bool isSelf = (int)score.GetNumber("child") == ProfileMan.Instance.Profile.Id;
            uiScore.Reset();
			// The player's own row is highlighted only in the group and school tables.
			uiScore.IsActiveUser = highLightUser && isSelf;

			string name = string.Empty;

			// The name column uses the first key found: avatarname, then the score date formatted
			// as day - month - year, then username. Otherwise it stays empty.
			if(score.ContainsKey("avatarname"))
			{
				name = scores[i].Obj.GetString("avatarname");
			}
			else if(score.ContainsKey("date"))
			{
				name = System.DateTime.Parse(score.GetString("date")).ToString("dd - MM - yyyy");
			}
			else if (score.ContainsKey("username"))
			{
				name = scores[i].Obj.GetString("username");
			}
            uiScore.SetValues(i+1, name, (int) score.GetNumber("score"));
		
			// Blinks the newest score's row only when it is the player's own and this is still the
			// game the panel opened with.
			if(_lastHighscoreId == (int) score.GetNumber("id") && isSelf && _playedGame == _index) {
				uiScore.IsLastUpdated = true;
			}
		}
	}
	
	private void OnScoresReceived(ProfileRequestData data) {
		_requestId = 0;
		if(data.Error == ProfileErrors.None) {
			// Missing lists become empty arrays, so HighscoresAvailable turns true even with no
			// scores. On error, myhighscores stays null.
			JSONArray scores = data.JSON.ContainsKey("myscores") ? data.JSON.GetArray("myscores") : new JSONArray();
			games[_index].myhighscores = scores;
			scores = data.JSON.ContainsKey("groupscores") ? data.JSON.GetArray("groupscores") : new JSONArray();
			games[_index].groupHighscores = scores;
			scores = data.JSON.ContainsKey("schoolscores") ? data.JSON.GetArray("schoolscores") : new JSONArray();
			games[_index].schoolHighscores = scores;
			scores = data.JSON.ContainsKey("last") ? data.JSON.GetArray("last") : new JSONArray();
			if(scores.Length > 0) {
				_lastHighscoreId = (int) scores[0].Obj.GetNumber("id");
			}
		}
		// Marked checked even on error, so revisiting the game does not retry.
		games[_index].HighscoresChecked = true;
		UpdateScores();
	}
	
	private void Update () {
		// Rewritten every frame, so coin changes after a purchase appear without extra calls.
		myCash.text = string.Format(TextLocalization.Get("YouHaveXCoins"), ProfileMan.Instance.Profile.NbCoins);
	}
	
	private IEnumerator DoStartGame(GameInfo info){
		var purchase= Purchase.PurchaseExternalGame(info.id);
		
		// Polled once per frame until the purchase finishes.
		while(!purchase.IsCompleted){
			yield return null;
		}
		
		switch(purchase.Result)
		{
			case PurchaseResult.Success:
				ProfileMan.Instance.Profile.UpdateCoins();
				PlayAudio(purchaseSound, false);
				// PreviousHighscore is not serialized, so Instantiate would not copy it: it is set on
				// the game's copy, and the shared asset keeps none.
				GameParams gameParams = Instantiate(info.overwriteParams != null ? info.overwriteParams : defaultParams);
				if(info.Scorable && info.HighscoresAvailable && info.myhighscores.Length > 0){
					// The first entry of myscores becomes the game's previous highscore.
					gameParams.PreviousHighscore = (int)info.myhighscores[0].Obj.GetNumber("score");
				}
				GameController.Instance.StartGame(info.id, info.spawn, "Arcadia", true, gameParams);
				// The panel is destroyed only once the loading screen fully covers it. OnDestroy
				// also drops this listener.
				Messenger.AddListener(Messages.LoadScreenFullyVisible, OnLoadScreenVisible);
			break;
			case PurchaseResult.OutOfMoney:
				PlayerOneliners.SpeakOneliner(OnelinerCatagory.NoMoney, 1f, true, true);
                // Only this case re-enables Play. After other results, further Play clicks do
                // nothing.
                _playClicked = false;
			break;
			default:
				UIController.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);
			break;
		}
	}
	private void OnLoadScreenVisible(){
		// Unsubscribes first so the handler runs only once.
		Messenger.RemoveListener(Messages.LoadScreenFullyVisible, OnLoadScreenVisible);
		UIController.Instance.DestroyPanel(this.gameObject.name);
	}
	
	private void UpdateCashColor() {
		myCash.text = string.Format(TextLocalization.Get("YouHaveXCoins"), ProfileMan.Instance.Profile.NbCoins);
	}
}
