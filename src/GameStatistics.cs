/*
 * Keeps the game's live and saved state behind one lazily made instance. The saved part sits in
 * three records, each read and written through its own file manager. Camera, controls, sound,
 * music, graphics quality and the chosen jet are working copies. Changes to them reach a record
 * only through StorePauseMenuSettings, SaveDataToFileSaveGamePartII or SaveDataToObjectPartIII,
 * and reach disk only through the matching save method. Per-level counters usually move together
 * with lifetime totals in the first record. Purchases go through Store, while scores and
 * achievements go to gameServicesManager.
 */
using System.Reflection;
using UnityEngine;
using Assets.ThunderRider.Scripts;

/// <summary>
/// The game's shared state. One instance serves every script whatever the caller's name; it is
/// made when first asked for, from the three saved records, and DestroyInstance drops it before
/// each scene load so the next scene starts its per-level state afresh.
/// </summary>
public class GameStatistics
{
	private static GameStatistics instance = null;

	public static GameStatistics GetInstance(string callerName)
	{
		if (instance == null)
		{
			instance = new GameStatistics();
			// Loading straight after construction makes the working copies start from disk rather
			// than from their field initialisers.
			instance.loadValues();
		}
		return instance;
	}

	public static void DestroyInstance()
	{
		// The next GetInstance reads the files again, so record changes not yet saved are dropped,
		// such as kills or deaths counted since the last SaveDataToFile.
		instance = null;
	}

	// The saved records.
	private GameStats savedStats = new GameStats();
	private GameStatsPartII savedStatsPartII = new GameStatsPartII();
	private GameStatsPartIII savedStatsPartIII = new GameStatsPartIII();

	// Level state: 0 is the challenge level, 13 survival; gameState is -1 until calibration,
	// 0 paused, 1 playing, 3 accomplished, 4 failed.
	public int level;
	public int gameState = -1;
	/// <summary>
	/// The language is 1 for a Russian system language and 0 otherwise, fixed when the instance is
	/// made.
	/// </summary>
	public int playerLanguage = Application.systemLanguage == SystemLanguage.Russian ? 1 : 0;
	public Camera currentCamera;
	public Camera introCam;
	public bool showControls, movePlane, paused, resumed, godMode, isNuked, nukeUsed, isDamaged, isCalibrated;
	public bool level4BorderCrossed, isMissionStateConfirmed, isLevelConfirmed, launchScud, shakeCamera;
	public bool showTargetDestroyed, isBeeping, enemyInSight, pleaseChalaDeMogaGameKhatamHoGai;
	public bool IsPlayerAlive = true;
	public string missionFailMessage = "";
	public int hp = 100;
	public float Damage;
	public float planeSpeed;
	public int minutesRemaining, secondsRemaining, endingScore;
	public int isShared;

	// Counters of the level.
	public int numberOfBulletsFired, numberOfBulletHit, numberOfMissilesFired_, numberOfMissilesHit_, numberOfJetsDestroyed;
	public int NumberOfMissilesFired, NumberOfHealthPacksUsed;
	public int NumberOfPrimaryTargets { get; private set; }
	public int NumberOfSecondaryTargets { get; private set; }
	public int NumberOfPrimaryTargetsDestroyed, NumberOfSecondaryTargetsDestroyed;

	// Live settings; StorePauseMenuSettings copies them into what is saved.
	public int cameraInUse = 1;
	public int currentControlSettings;
	public bool oldJoystick, oldTilt, newTiltJoystick;
	public bool isSoundFxOn, isMusicOn;
	public int graphicsQuality;
	public float calibrationValue, calibrationDegree;
	public int slectedJetId;

	// Controller menus and the end screen's layout.
	public int mogaPauseMenuItemId = -1, mogaPauseMenuItemSelectedId, mogaMaxPlayAgainItemsCount = 2;
	public Rect mainMenuPixelInset, nextLevelPixelInset, playAgainPixelInset;
	public Vector3 mainMenuPosition, nextLevelPosition, playAgainPosition;

	// Saved values, read under the names the scripts use.
	public int currentCamSettings { get { return savedStats.currentCameraInUse; } }
	public int NumberOfHealthPacksAvailable { get { return savedStats.numberOfHealthpacksAvailable; } }
	public int NumberOfNukesAvailable { get { return savedStats.numberOfNukesAvailable; } }
	public int missileUpgradeLevel { get { return savedStats.missileUpgradeLevel; } }
	public int gunUpdgradeLevel { get { return savedStats.gunUpdgradeLevel; } }
	public bool isInappDone { get { return savedStats.isInappDone; } }
	public bool isJetPack_2_Purchased { get { return savedStatsPartIII.isJetPack_2_Purchased; } }
	public bool isJetPack_3_Purchased { get { return savedStatsPartIII.isJetPack_3_Purchased; } }
	public int NumberOfMissilesHit { get { return numberOfMissilesHit_; } }
	/// <summary>
	/// With no target count set, both values are 0, and 0 &gt;= 0 makes the level count as
	/// complete.
	/// </summary>
	public bool IsPrimaryLevelComplete { get { return NumberOfPrimaryTargetsDestroyed >= NumberOfPrimaryTargets; } }

	public bool getPlayerStatus()
	{
		return IsPlayerAlive;
	}

	/// <summary>Reads the three records; a missing or empty file gives the record's defaults.</summary>
	public void loadValues()
	{
		// A null from fetchStats falls back to a fresh record, so the copies below never read from
		// null.
		savedStats = FileManager.getInstance().fetchStats() ?? new GameStats();
		savedStatsPartII = FileManagerPartII.getInstance().fetchStats() ?? new GameStatsPartII();
		savedStatsPartIII = FileManagerPartIII.getInstance().fetchStats() ?? new GameStatsPartIII();
		cameraInUse = savedStats.currentCameraInUse;
		currentControlSettings = savedStats.currentControlsInUse;
		isSoundFxOn = savedStats.isSoundFxOn;
		isMusicOn = savedStats.isMusicOn;
		graphicsQuality = savedStatsPartII.graphicsQuality;
		slectedJetId = savedStatsPartIII.slectedJetId;
	}

	public void SaveDataToFile()
	{
		// This writes only the first record; PartII and PartIII have their own save methods.
		FileManager.getInstance().InserToFile(savedStats);
	}

	public void StorePauseMenuSettings()
	{
		// These fields are copied into the record only; they are not written to disk until
		// SaveDataToFile runs.
		savedStats.currentCameraInUse = cameraInUse;
		savedStats.currentControlsInUse = currentControlSettings;
		savedStats.isMusicOn = isMusicOn;
		savedStats.isSoundFxOn = isSoundFxOn;
	}

	public void SaveDataToFileSaveGamePartII()
	{
		savedStatsPartII.graphicsQuality = graphicsQuality;
		FileManagerPartII.getInstance().InserToFile(savedStatsPartII);
	}

	public void SaveDataToObjectPartIII()
	{
		// Like StorePauseMenuSettings, this only updates the record; SaveDataToFileSaveGamePartIII
		// writes it.
		savedStatsPartIII.slectedJetId = slectedJetId;
	}

	public void SaveDataToFileSaveGamePartIII()
	{
		FileManagerPartIII.getInstance().InserToFile(savedStatsPartIII);
	}

	public bool GetMogaStatus()
	{
		return savedStats.isMoga;
	}

	public void SetMogaStatus(bool status)
	{
		savedStats.isMoga = status;
	}

	// Control scheme codes, as the settings screen reads them.
	public void SetSimulatorControlsOn()
	{
		currentControlSettings = 1;
	}

	public void SetTiltControlsOn()
	{
		currentControlSettings = 2;
	}

	public void SetJoystickControlsOn()
	{
		currentControlSettings = 3;
	}

	public void PlayerIsDead()
	{
		IsPlayerAlive = false;
		// The death count goes only to the saved record and reaches disk with the next
		// SaveDataToFile.
		savedStats.numberOfDeaths++;
	}

	public void MissileFired()
	{
		NumberOfMissilesFired++;
		savedStats.numberOfMissilesFired++;
	}

	public void HealthpackUsed()
	{
		// This takes one from the saved stock without checking it first; whether a pack is
		// available is left to the caller.
		savedStats.numberOfHealthpacksAvailable--;
		savedStats.numberOfHealthpacksUsed++;
		NumberOfHealthPacksUsed++;
	}

	public void NukeUsed()
	{
		savedStats.numberOfNukesAvailable--;
		savedStats.numberOfNukesUsed++;
	}

	public void increasePrimaryKillCount()
	{
		NumberOfPrimaryTargetsDestroyed++;
		savedStats.numberOfKills++;
	}

	public void increaseSecondaryKillCount()
	{
		NumberOfSecondaryTargetsDestroyed++;
		savedStats.numberOfKills++;
	}

	public void setNumberOfPrimaryTargets(int count)
	{
		NumberOfPrimaryTargets = count;
	}

	public void setNumberOfSecondaryTargets(int count)
	{
		NumberOfSecondaryTargets = count;
	}

	/// <summary>Starts the store's billing.</summary>
	public void PurchaseStartupFunctions()
	{
		Store.Start();
	}

	/// <summary>
	/// Asks the store for a product. Nothing is granted unless the store answers paid; then the
	/// product is granted and saved, and isInappDone hides the ads.
	/// </summary>
	public void PurchaseProduct(string productId)
	{
		// An unpaid answer returns before anything is granted, so isInappDone stays as it was and
		// nothing is saved.
		if (!Store.Purchase(productId))
			return;
		switch (productId)
		{
			case "healthpack": savedStats.numberOfHealthpacksAvailable += 1; break;
			case "healthbag": savedStats.numberOfHealthpacksAvailable += 5; break;
			case "healthcarton": savedStats.numberOfHealthpacksAvailable += 10; break;
			case "nuke": savedStats.numberOfNukesAvailable += 1; break;
			case "missile_1": case "missile_2": case "missile_3":
				// The digit at index 8 is the level, so "missile_2" gives '2' - '0' = 2.
				savedStats.missileUpgradeLevel = productId[8] - '0'; break;
			case "machinegun_2": case "machinegun_3":
				// Index 11 of "machinegun_3" is '3', giving gun level 3.
				savedStats.gunUpdgradeLevel = productId[11] - '0'; break;
			// Jet packs live in the third record, so that record is saved here, besides the first
			// record saved below.
			case "mig_pack_1": savedStatsPartIII.isJetPack_2_Purchased = true; SaveDataToFileSaveGamePartIII(); break;
			case "flanker_pack_1": savedStatsPartIII.isJetPack_3_Purchased = true; SaveDataToFileSaveGamePartIII(); break;
		}
		// A paid id matching no case grants nothing, yet it still sets isInappDone and saves.
		savedStats.isInappDone = true;
		SaveDataToFile();
	}

	public int GetHighScore()
	{
		return savedStats.highScore;
	}

	public void SetHighScore(int score)
	{
		// The score is stored and written as given, with no comparison against the current high
		// score.
		savedStats.highScore = score;
		SaveDataToFile();
	}

	public void PostAndStoreScoreToLeaderboard(int score)
	{
		gameServicesManager.getInstance().postScoreToLeaderboard("HIGH_SCORE_LEADERBOARD_ID", score);
	}

	public void PostScoreToChallengeLeaderBoard(int score)
	{
		gameServicesManager.getInstance().postScoreToLeaderboard("CHALLENGE_SCORE_LEADERBOARD_ID", score);
	}

	public void PostNumberOfKillsToChallengeLeadBoard(int kills)
	{
		gameServicesManager.getInstance().postScoreToLeaderboard("CHALLENGE_KILLS_LEADERBOARD_ID", kills);
	}

	// Achievement flags a1..a10 of the saved record.
	public bool GetAchievementState(int index)
	{
		// Index 3 reads field "a3" of GameStats. An index with no such field makes GetField return
		// null, and the call then throws; the field must be a bool for the cast to work.
		return (bool)AchievementFlag(index).GetValue(savedStats);
	}

	public void StoreUnlockedAchievementId(int index, string achievementId)
	{
		// The flag is set and the file written before the service is asked to unlock the
		// achievement.
		AchievementFlag(index).SetValue(savedStats, true);
		SaveDataToFile();
		gameServicesManager.getInstance().unlockAchievement(achievementId);
	}

	private static FieldInfo AchievementFlag(int index)
	{
		return typeof(GameStats).GetField("a" + index);
	}
}
