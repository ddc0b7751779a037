/*
 * Plays scene music through one AudioSource created at Start, loading each song's AudioClip from a
 * per-language asset bundle. Scene messages lead to StartDefaultSceneMusic, then ChangeSceneMusic
 * and the LoadAndPlay coroutine, which either swaps the clip at once or queues it in
 * nextClipToPlay and fades the current song out. When the fade-out completes, OnFadeOutComplete
 * starts the queued clip and fades it in. The volume is the product of the game's music setting, a
 * dim factor, a fade factor and a fixed cap; each tween writes its own factor and then reapplies
 * the product. Pause and dim requests are counted, and song positions are saved in the current
 * scene's level info.
 */
using UnityEngine;
using Lornevel;
using System.Collections;
using Lornevel.Loca;

public class MusicManager : MonoBehaviour
{
	/// <summary>
	/// Length in seconds of each fade-out and fade-in tween.
	/// </summary>
	public static readonly float SongFadeTime = 2.0f;
	/// <summary>
	/// Seconds for the dim tween to move between full volume and 0.1.
	/// </summary>
	private static readonly float DimFadeTime = 0.4f;

	private AudioSource		audioSource;
	/// <summary>
	/// Clip that OnFadeOutComplete starts when a fade-out ends; StopMusic clears it so the fade
	/// ends in silence.
	/// </summary>
	private AudioClip		nextClipToPlay;

	//state:
	private string			currentSongName;
	/// <summary>
	/// Scene that was current just before the latest load, captured by PreSceneLoad so that
	/// OnSceneChanged can tell whether the player came from the intro scene.
	/// </summary>
	private string			previousScene;
	/// <summary>
	/// Set from FadeOut until FadeIn or an immediate swap; while it is set, Update skips its
	/// end-of-song check, so that check cannot start the same fade again.
	/// </summary>
	private bool			isFadingout;
	private float			dimVolume		= 1.0f;
	private float			fadeVolume		= 1.0f;
	/// <summary>
	/// Cap applied to every volume: with the music setting at 1 and no dim or fade, the source
	/// plays at 0.22.
	/// </summary>
	private static readonly float maxMusicVolume	= 0.22f;
	/// <summary>
	/// Number of DimVolume(true) calls minus DimVolume(false) calls; the music stays dimmed while
	/// this is above zero.
	/// </summary>
	private int				dimRequests;
	private int				_pauseRequests;
	
	public bool IsDimmed
	{
		get	{ return dimRequests > 0;  }
	}

	public float Volume
	{
		get { 
			// Example: setting 0.5, fully dimmed to 0.1, no fade: 0.5 * 0.1 * 1 * 0.22 = 0.011.
			return GameController.Instance.MusicVolume * dimVolume * fadeVolume * maxMusicVolume;
		}
	}
	public bool IsPaused
	{
		get	{ return _pauseRequests > 0; }	
	}
	
	public static string GetAudioBundleUrl(string songName)
	{
		string lower = songName.ToLower();
		// Example: song "Forest" with current language "en" gives
		// "en/audiobundles/music_forest.assetbundle"; the song name is lowercased but the language
		// is not.
		return string.Format("{0}/audiobundles/music_{1}.assetbundle", TextLocalization.CurrentLanguage, lower);
	}
	
	private void Start()
	{
		// Looping is off because Update starts a fade near the end of each clip instead.
		audioSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
		audioSource.loop = false;
		Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneChanged);
		Messenger.AddListener<string>(Messages.PreSceneLoad, PreSceneLoad);
		Messenger.AddListener(Messages.PreGameReset, PreGameReset);
	}
	
	private void OnSceneChanged(string scene)
	{
		// Arriving from the intro scene leaves the current music alone; every other scene change
		// switches to the new scene's default song.
		if (previousScene != GlobalNames.IntroSceneName)
			StartDefaultSceneMusic(scene);
	}

	private void PreSceneLoad (string scene)
	{
		// Runs before the load, so CurrentScene still names the scene being left.
		previousScene = GameController.Instance.CurrentScene;
	}

	private void PreGameReset ()
	{
		StopMusic();
	}
	
	private void UpdateVolume()
	{
		audioSource.volume = Volume;
	}

	public void OnMusicVolumeChanged ()
	{
		UpdateVolume ();
	}
	
	public void StartDefaultSceneMusic(string scene)
	{
		// No level info leaves the music untouched, music disabled fades it out, and music enabled
		// with no song name keeps the current song.
		LevelInfo levelInfo = GameController.Instance.GetLevelInfo(scene);
		if(levelInfo != null)
		{
			if(levelInfo.IsMusicEnabled == false)
			{
				// Clearing the name means a later request for any song is not skipped as already
				// playing, and no position is saved under the old name.
				currentSongName = string.Empty;
				StopMusic();
			}
			else if(!string.IsNullOrEmpty(levelInfo.SongFileName))
			{
				ChangeSceneMusic(levelInfo.SongFileName, false);
			}			
		}
	}

	public void ChangeSceneMusic (string newSongName, bool now)
	{
		// assume it was already playing
		if (newSongName == currentSongName && audioSource.isPlaying) 
			return;

		// A matching name still reloads when the source is stopped, for example after a completed
		// fade-out has cleared its clip.
		StartCoroutine(LoadAndPlay (newSongName, now));
	}
	
	public IEnumerator LoadAndPlay(string newSongName, bool now)
	{
		// Get a bundle and load it
		string url = GetAudioBundleUrl(newSongName);
		
		// Waits for the download coroutine to finish before the bundle is fetched from the
		// manager.
		yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
		AssetBundle musicBundle = AssetBundleManager.Instance.GetAssetBundle(url);
		if(musicBundle == null)
		{
			Debug.LogErrorFormat("Error getting music assetbundle {0}", url);
			yield break;
		}
		
		// The clip is looked up inside its bundle by the song name itself.
		AssetBundleRequest request = musicBundle.LoadAssetAsync<AudioClip>(newSongName);
		
		yield return request;

		AudioClip loadedSong = request.asset as AudioClip;
		
		if(loadedSong == null)
		{
			Debug.LogErrorFormat("Failed getting audio from music assetbundle : {0}", url);
			yield break;
		}

		// store play position time based on current song clip name just before a new track is loaded
		if (!string.IsNullOrEmpty(currentSongName)) {
			SetSongLastPosition (currentSongName, audioSource.time);
		}

		nextClipToPlay = loadedSong;
		// Requests audio data until the clip reports Loaded or Failed.
		while (nextClipToPlay.loadState != AudioDataLoadState.Loaded && nextClipToPlay.loadState != AudioDataLoadState.Failed)
		{
			yield return nextClipToPlay.LoadAudioData();
		}
		
		AssetBundleManager.Instance.Unload(url, false);

		// With now set, the old song is cut at once and the new one starts. Otherwise the current
		// song fades out, and OnFadeOutComplete starts nextClipToPlay.
		if (now) {

			// stop any fading out
			iTween.Stop (gameObject);

			audioSource.Stop ();
			audioSource.clip = nextClipToPlay;
			currentSongName = newSongName;
			// Starts from the position stored for this song in the current scene's level info, or
			// from 0.
			audioSource.time = GetSongLastPosition (currentSongName);
			audioSource.Play ();

			// stop playback if paused, do not show player in pause menu
			if (IsPaused)
				audioSource.Pause();

			// iTween.Stop halted any fade partway through, so the fade factor is reset to full
			// here.
			isFadingout = false;
			fadeVolume = 1f;
			UpdateVolume ();
		} else {
			FadeOut ();
		}
	}
	
	/// <summary>
	/// Unlike LoadAndPlay, this takes the first asset in the bundle whatever its name and loads it
	/// synchronously. It only sets nextClipToPlay without starting a fade, so the clip is picked up
	/// when some later fade-out completes.
	/// </summary>
	public IEnumerator LoadAndQueue(string songname)
	{
		// Get a bundle and load it
		string url = GetAudioBundleUrl(songname);
		
		yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
		AssetBundle musicBundle = AssetBundleManager.Instance.GetAssetBundle(url);
		if(musicBundle == null)
		{
			Debug.LogError(string.Format("Error getting music assetbundle {0}", url));
			yield break;
		}
		
		string[] assetNames = musicBundle.GetAllAssetNames();
		
		AudioClip loadedSong = musicBundle.LoadAsset<AudioClip>(assetNames[0]);
		
		while (loadedSong.loadState !=  AudioDataLoadState.Loaded && loadedSong.loadState !=  AudioDataLoadState.Failed)
		{
			yield return loadedSong.LoadAudioData();
		}
		
		nextClipToPlay = loadedSong;
		
		AssetBundleManager.Instance.Unload(url, false);      
		
	}

	// set the song position time in the level info based on the current song clip name
	private static void SetSongLastPosition (string songName, float songPosition) {
		// The level info holds one song name, so a song other than the current scene's song is
		// neither saved nor restored and starts at 0.
		LevelInfo levelInfo = GameController.Instance.CurrentSceneInfo;
		
		if (levelInfo != null && levelInfo.SongFileName == songName) {
			levelInfo.SongLastPosition = songPosition;
		}
	}

	private static float GetSongLastPosition (string songName) {
		LevelInfo levelInfo = GameController.Instance.CurrentSceneInfo;
		
		if (levelInfo != null && levelInfo.SongFileName == songName) {
			return levelInfo.SongLastPosition;
		}

		return 0f;
	}
    
	private void Update()
	{
		if (isFadingout)
			return;
		
		// when song position is at the end, fade and load new song
		if (audioSource.clip != null && audioSource.time > (audioSource.clip.length - 2f))
		{	             
			// Example: a 180 s clip triggers this once its time passes 178 s. The saved position
			// is reset, and nextClipToPlay (after LoadAndPlay, the same song) is restarted from 0
			// by OnFadeOutComplete.
			SetSongLastPosition (currentSongName, 0f);
			FadeOut();
		}        
		
	}

    public  void Pause()
    {
		// Counted, so several callers that pause must each call Resume before playback restarts.
		++_pauseRequests;

            if (audioSource.isPlaying)
            {
                audioSource.Pause();
            }
    }

	public void Resume()
	{
		--_pauseRequests;
		
		// Playback restarts only when the count reaches zero and a loaded clip is still on the
		// source; a completed fade-out leaves no clip there.
		if (_pauseRequests <= 0 && 
			!audioSource.isPlaying && 
			audioSource.clip != null && 
			audioSource.clip.loadState == AudioDataLoadState.Loaded)
		{
			audioSource.Play();
		}

		// Resume is allowed to push the count below zero before it is clamped back to 0 here.
		if (_pauseRequests < 0)
		{	
			_pauseRequests = 0;
            Debug.LogWarning("Music got resumed more than it got paused");

		}
	}

	public void StopMusic ()
	{
		// Clearing the queued clip first makes OnFadeOutComplete leave the source silent.
		nextClipToPlay = null;
		FadeOut ();
	}

	public void DimVolume(bool doDim)
	{
		// Example: two dims then one undim leave the count at 1, so the music stays dimmed.
		dimRequests += doDim ? 1 : -1;
		if (dimRequests < 0)
		{
			Debug.LogWarning("Somebody asked to un-dim the music too much");
			dimRequests = 0;
		}
		DoDimVolume(IsDimmed);
	}
		
	private void DoDimVolume(bool enable)
	{
		iTween.ValueTo(
			gameObject, 
			iTween.Hash(
				iTweenX.from, enable ? 1f : 0.1f, 
				iTweenX.to, enable ? 0.1f : 1f, 
				iTweenX.time, DimFadeTime,
				iTweenX.onUpdate, "OnDimVolumeUpdate"));
	}

	/// <summary>
	/// Public because iTween calls it by name on each step of the dim tween.
	/// </summary>
	public void OnDimVolumeUpdate(float value)
	{
		dimVolume = value;
		UpdateVolume();
	}
	
	private void FadeOut()
	{
		isFadingout = true;
		// The fade factor always tweens from 1 to 0, whatever its current value, and
		// OnFadeOutComplete runs at the end.
		iTween.ValueTo(
			gameObject, 
			iTween.Hash(
				iTweenX.from, 1f, 
				iTweenX.to, 0f, 
				iTweenX.time, SongFadeTime,
				iTweenX.onUpdate, "OnFadeUpdate",
				iTweenX.onComplete, "OnFadeOutComplete"));
	}

	private void FadeIn()
	{
		isFadingout = false;
		iTween.ValueTo(
			gameObject, 
			iTween.Hash(
				iTweenX.from, 0f, 
				iTweenX.to, 1f, 
				iTweenX.time, SongFadeTime,
				iTweenX.onUpdate, "OnFadeUpdate"));
	}

	/// <summary>
	/// Receives each fade tween step by name from iTween; fade-in and fade-out share it.
	/// </summary>
	private void OnFadeUpdate(float value)
	{
		fadeVolume = value;
		UpdateVolume();
	}
	
	private void OnFadeOutComplete()
	{
		audioSource.Stop();
		// A stopped song keeps no clip, so a later Resume cannot start it again.
		audioSource.clip = null;
		
		// Only a fully loaded queued clip starts; the asset's name becomes the current song name
		// used for saved positions.
		if (nextClipToPlay != null && nextClipToPlay.loadState == AudioDataLoadState.Loaded)
		{
			audioSource.clip = nextClipToPlay;
			currentSongName = nextClipToPlay.name;
			audioSource.volume = 0; //setting the volume to 0 to prevent a loud playback and will use fading to volume programmatically
			audioSource.Play();
			// stop playback if paused, do not show player in pause menu
			if (IsPaused)
				audioSource.Pause();

			audioSource.time = GetSongLastPosition (currentSongName);
			// Raises the fade factor from 0, so the song starts silent and reaches full volume
			// over SongFadeTime.
			FadeIn();
		}
	}
}
