/*
 * Holds the player's high score, kill and death counters, purchased skins, control and camera
 * choices, audio switches, item stock and upgrade levels as public fields of a serializable class.
 * Field initializers set the starting state of a new instance, and the constructor adds nothing to
 * it.
 */
using System;

[Serializable]
public class GameStats {

public int highScore ;

public int numberOfKills  ;

public int numberOfDeaths  ;

public int numberOfTanksDestroyed  ;

public int numberOfShipsDestroyed  ;

public int numberOfGeneratorsDestroyed  ;

public int numberOfMissilesFired  ;

public int numberOfMissilesHit  ;

public bool isCamoflaugeSkinPurchased ;

public bool isStylizedSkinPurchased  ;

/// <summary>
/// The stock skin starts owned, while the other two skins default to false.
/// </summary>
public bool isStockSkinPurchased=true;

public int currentSkinInUse  ;
	
public int currentControlsInUse=2;

public int currentCameraInUse=1;

public bool isMusicOn=true ;

public bool isSoundFxOn=true	;

/// <summary>
/// A new instance starts with one healthpack and gun level 1, while missile level and nukes start
/// at 0.
/// </summary>
public int numberOfHealthpacksAvailable=1;	

public int numberOfHealthpacksUsed;	

public int numberOfNukesAvailable;	

public int numberOfNukesUsed;

public int missileUpgradeLevel;

public int gunUpdgradeLevel=1;

public bool a1;

public bool a2;

public bool a3;

public bool a4;

public bool a5;

public bool a6;

public bool a7;

public bool a8;

public bool a9;

public bool a10;

public bool isInappDone;

public bool isMoga;

public bool isTrailerPlayed;


public GameStats()
{

}	

}
