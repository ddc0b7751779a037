/*
 * Holds the settings for one level, such as its map, song, preloads and player spawning, and
 * decides whether the level plays music.
 */
using Lornevel.Story;
using UnityEngine;
using System;

[System.Serializable]
public class LevelInfo 
{
	public LevelInfo(LevelInfo other)
	{
		Name 					= other.Name;
		MapName 				= other.MapName;
		SongFileName 			= other.SongFileName;
		SongLastPosition 		= other.SongLastPosition;
		// The reference is assigned, so both instances share one preloads array.
		preloads 				= other.preloads;
		UsesRollingWorld 		= other.UsesRollingWorld;
		spawnPlayer 			= other.spawnPlayer;
		heightFog 				= other.heightFog;
		forceEnableUseIcons 	= other.forceEnableUseIcons;
		forcedEquipable 		= other.forcedEquipable;
		noMusic 				= other.noMusic;
	}

	public string Name;
	public string MapName;
	public string SongFileName;
	public float SongLastPosition { get; set; }
	public enum SceneMusicEnabledOption { UseDefault, MusicOn, MusicOff }
	public SceneMusicEnabledOption MusicEnabledOverride { get; set; }

	public string[] preloads;
	public bool UsesRollingWorld;
	public bool spawnPlayer = true;
	public bool heightFog;
	public bool forceEnableUseIcons;
	public ActorId forcedEquipable;
	public Int16 startingPlayerStateId;

	public bool noMusic;
	public bool IsMusicEnabled
	{
		get
		{
			// An override other than UseDefault decides the result: MusicOff gives false even when
			// noMusic is false. UseDefault returns the opposite of noMusic.
			return MusicEnabledOverride != LevelInfo.SceneMusicEnabledOption.UseDefault ? MusicEnabledOverride == LevelInfo.SceneMusicEnabledOption.MusicOn : !noMusic;
		}
	}
}
