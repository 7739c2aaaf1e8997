/*
 * init reads each key with a default, so a first launch gets the starting values. Int lists are
 * stored as comma text through listToText and textToList. The unfinished-match fields are packed
 * into one "progress" list whose order readProgress reads back by index. The championship text is
 * handed to ChampionshipsController.read, which replays the season. The arrays and lists stay null
 * until init runs, so it must come before any other member.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Everything the game keeps between runs, held in PlayerPrefs. init() loads it once a run (later
/// levels keep the values in memory), each save* writes its part, saveData/saveAllData write all.
/// Lists are kept as text such as "3,5,7".
/// </summary>
public static class GameData
{
	public const int START_COINS = 500;
	public const int STATISTICS_COUNT = 20;

	public static bool isLoaded;

	public static int coins;
	public static int fans;
	public static int userTeam;
	public static bool hasSelectTeam;
	public static bool isMusicOn;
	public static bool isSoundEffectOn;
	public static bool isInTutorial;
	/// <summary>
	/// The lengths come from STATISTICS_COUNT, UserCenter.SKILL_TYPE_COUNT and GameItem.TYPE_COUNT;
	/// a shorter saved list is padded with zeros by readInts.
	/// </summary>
	public static int[] statistics;
	public static int[] upgradeLevels;
	public static int[] itemsCount;
	public static int[] itemsEquiped;
	public static List<int> matchOpponentList;
	public static List<int> matchUserTeamList;
	public static List<int> matchSeasonList;
	/// <summary>
	/// Saved joined with '|', so a result containing '|' would come back as extra entries.
	/// </summary>
	public static List<string> matchResultList;
	public static bool hasStartChampionships;
	/// <summary>
	/// Holds the text written by ChampionshipsController.save, in the form "season;draw;scores".
	/// </summary>
	public static string championships;

	// The unfinished championship match (Stadium.saveProgress, UIGuessCoin).
	public static bool hasSavedProgress;
	public static bool isGuessCoinQuit;
	public static bool guessCoinResult;
	public static bool isOpponentSelectOffensive;
	public static float currentTime;
	public static int userScore, opponentScore;
	public static bool isUserOffensive;
	public static int downCount;
	public static int scrimmageLine, targetLine;
	public static int currentGameStep;
	public static int userRunYards, userPassYards, opponentRunYards, opponentPassYards;
	public static int user1stCount, userPerfectCount, opponent1stCount, opponentPerfectCount;

	/// <summary>
	/// The tutorial ends for good only once a match has been played (quick-game or career games).
	/// </summary>
	public static bool hasStartPlay
	{
		// Indexes 0 and 7 of statistics, so the array needs at least eight entries, which
		// STATISTICS_COUNT gives.
		get { return statistics[0] + statistics[7] > 0; }
	}

	/// <summary>
	/// First launch: START_COINS, music and effects on, no team chosen, the tutorial on the first
	/// match.
	/// </summary>
	public static void init()
	{
		if( isLoaded )
		{
			return;
		}
		isLoaded = true;
		// A default is used only when the key was never saved.
		coins = PlayerPrefs.GetInt( "coins", START_COINS );
		fans = PlayerPrefs.GetInt( "fans", 0 );
		userTeam = PlayerPrefs.GetInt( "userTeam", 0 );
		readHasSelectTeam();
		isMusicOn = PlayerPrefs.GetInt( "isMusicOn", 1 ) == 1;
		isSoundEffectOn = PlayerPrefs.GetInt( "isSoundEffectOn", 1 ) == 1;
		isInTutorial = PlayerPrefs.GetInt( "isInTutorial", 1 ) == 1;
		statistics = readInts( "statistics", STATISTICS_COUNT );
		upgradeLevels = readInts( "upgradeLevels", UserCenter.SKILL_TYPE_COUNT );
		itemsCount = readInts( "itemsCount", GameItem.TYPE_COUNT );
		itemsEquiped = readInts( "itemsEquiped", GameItem.TYPE_COUNT );
		matchOpponentList = textToList( PlayerPrefs.GetString( "matchOpponentList", "" ) );
		matchUserTeamList = textToList( PlayerPrefs.GetString( "matchUserTeamList", "" ) );
		matchSeasonList = textToList( PlayerPrefs.GetString( "matchSeasonList", "" ) );
		matchResultList = new List<string>();
		string results = PlayerPrefs.GetString( "matchResultList", "" );
		// Without this check, splitting an empty string would give one empty result.
		if( results.Length > 0 )
		{
			matchResultList.AddRange( results.Split( '|' ) );
		}
		readProgress();
		hasStartChampionships = PlayerPrefs.GetInt( "hasStartChampionships", 0 ) == 1;
		championships = PlayerPrefs.GetString( "championships", "" );
		// With no saved text, the controller is never built, and ChampionshipsController.schedule
		// stays null until startNewChampionships.
		if( championships.Length > 0 )
		{
			ChampionshipsController.read( championships );
		}
	}

	public static void readHasSelectTeam()
	{
		hasSelectTeam = PlayerPrefs.GetInt( "hasSelectTeam", 0 ) == 1;
	}

	public static void saveHasSelectTeam()
	{
		PlayerPrefs.SetInt( "hasSelectTeam", hasSelectTeam ? 1 : 0 );
	}

	public static void saveUserTeam()
	{
		PlayerPrefs.SetInt( "userTeam", userTeam );
	}

	public static void saveCoins()
	{
		PlayerPrefs.SetInt( "coins", coins );
	}

	public static void saveFans()
	{
		PlayerPrefs.SetInt( "fans", fans );
	}

	public static void saveMusicOn()
	{
		PlayerPrefs.SetInt( "isMusicOn", isMusicOn ? 1 : 0 );
	}

	public static void saveSoundEffectOn()
	{
		PlayerPrefs.SetInt( "isSoundEffectOn", isSoundEffectOn ? 1 : 0 );
	}

	public static void saveInTutorial()
	{
		PlayerPrefs.SetInt( "isInTutorial", isInTutorial ? 1 : 0 );
	}

	public static void saveItemsCount()
	{
		// Each array is copied into a list because listToText takes a List<int>.
		PlayerPrefs.SetString( "itemsCount", listToText( new List<int>( itemsCount ) ) );
		PlayerPrefs.SetString( "itemsEquiped", listToText( new List<int>( itemsEquiped ) ) );
	}

	public static void saveUpgradeLevels()
	{
		PlayerPrefs.SetString( "upgradeLevels", listToText( new List<int>( upgradeLevels ) ) );
	}

	/// <summary>
	/// The match lists and the statistics, both changed when a match is over.
	/// </summary>
	public static void saveMatchHistory()
	{
		PlayerPrefs.SetString( "matchOpponentList", listToText( matchOpponentList ) );
		PlayerPrefs.SetString( "matchUserTeamList", listToText( matchUserTeamList ) );
		PlayerPrefs.SetString( "matchSeasonList", listToText( matchSeasonList ) );
		PlayerPrefs.SetString( "matchResultList", string.Join( "|", matchResultList.ToArray() ) );
		PlayerPrefs.SetString( "statistics", listToText( new List<int>( statistics ) ) );
	}

	/// <summary>
	/// Like the other save methods, this only sets the keys; saveAllData is the only method here
	/// that calls PlayerPrefs.Save.
	/// </summary>
	public static void saveChampionships()
	{
		PlayerPrefs.SetInt( "hasStartChampionships", hasStartChampionships ? 1 : 0 );
		PlayerPrefs.SetString( "championships", championships );
	}

	/// <summary>
	/// The rating prompt is due until it has been shown once.
	/// </summary>
	public static bool ReadShouldShowRating()
	{
		// The default of 1 makes the prompt due until SaveShouldShowRating(false) is called.
		return PlayerPrefs.GetInt( "shouldShowRating", 1 ) == 1;
	}

	public static void SaveShouldShowRating( bool isShow )
	{
		PlayerPrefs.SetInt( "shouldShowRating", isShow ? 1 : 0 );
	}

	public static void saveData()
	{
		saveAllData();
	}

	public static void saveAllData()
	{
		saveCoins();
		saveFans();
		saveUserTeam();
		saveHasSelectTeam();
		saveMusicOn();
		saveSoundEffectOn();
		saveInTutorial();
		saveItemsCount();
		saveUpgradeLevels();
		saveMatchHistory();
		saveChampionships();
		saveProgress();
		PlayerPrefs.Save();
	}

	static void saveProgress()
	{
		// The 19 values must stay in the order that readProgress reads by index. currentTime is a
		// float, so it is stored under its own key.
		int[] values = { hasSavedProgress ? 1 : 0, isGuessCoinQuit ? 1 : 0, guessCoinResult ? 1 : 0,
			isOpponentSelectOffensive ? 1 : 0, userScore, opponentScore, isUserOffensive ? 1 : 0, downCount,
			scrimmageLine, targetLine, currentGameStep, userRunYards, userPassYards, opponentRunYards,
			opponentPassYards, user1stCount, userPerfectCount, opponent1stCount, opponentPerfectCount };
		PlayerPrefs.SetString( "progress", listToText( new List<int>( values ) ) );
		PlayerPrefs.SetFloat( "currentTime", currentTime );
	}

	static void readProgress()
	{
		// When the key is missing, every value reads as 0, so hasSavedProgress is false and
		// nothing is resumed.
		int[] values = readInts( "progress", 19 );
		hasSavedProgress = values[0] == 1;
		isGuessCoinQuit = values[1] == 1;
		guessCoinResult = values[2] == 1;
		isOpponentSelectOffensive = values[3] == 1;
		userScore = values[4];
		opponentScore = values[5];
		isUserOffensive = values[6] == 1;
		downCount = values[7];
		scrimmageLine = values[8];
		targetLine = values[9];
		currentGameStep = values[10];
		userRunYards = values[11];
		userPassYards = values[12];
		opponentRunYards = values[13];
		opponentPassYards = values[14];
		user1stCount = values[15];
		userPerfectCount = values[16];
		opponent1stCount = values[17];
		opponentPerfectCount = values[18];
		currentTime = PlayerPrefs.GetFloat( "currentTime", 0 );
	}

	static int[] readInts( string key, int length )
	{
		int[] values = new int[length];
		List<int> list = textToList( PlayerPrefs.GetString( key, "" ) );
		// Stops at whichever is shorter: for "3,5" with a length of 3, the result is [3,5,0], and
		// saved values past the length are dropped.
		for( int i = 0; i < length && i < list.Count; i++ )
		{
			values[i] = list[i];
		}
		return values;
	}

	public static string listToText( List<int> list )
	{
		string[] texts = new string[list.Count];
		for( int i = 0; i < list.Count; i++ )
		{
			texts[i] = list[i].ToString();
		}
		// An empty list gives "", which textToList reads back as an empty list.
		return string.Join( ",", texts );
	}

	public static List<int> textToList( string text )
	{
		List<int> list = new List<int>();
		// This guard is needed because int.Parse of the one empty piece from splitting "" would
		// throw.
		if( text.Length > 0 )
		{
			string[] texts = text.Split( ',' );
			for( int i = 0; i < texts.Length; i++ )
			{
				// Any piece that is not an integer makes int.Parse throw a FormatException, and
				// the whole read fails.
				list.Add( int.Parse( texts[i] ) );
			}
		}
		return list;
	}
}
