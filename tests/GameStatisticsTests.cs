/*
 * Checks that GameStatistics keeps its defaults, purchases and settings across a restart: each
 * test starts a Play on scene 0, changes and saves values through the statistics object, then
 * drops the singleton and reads them back from a new instance. Purchases go through Store, which
 * grants a product only after PayNextPurchase.
 */
using UnityEngine;
using Xunit;

public class GameStatisticsTests
{
    /// <summary>
    /// DestroyInstance drops the singleton, so GetInstance builds a new one from whatever was
    /// saved; every read-back uses the same "test" argument.
    /// </summary>
    static GameStatistics Restarted()
    {
        GameStatistics.DestroyInstance();
        return GameStatistics.GetInstance("test");
    }

    [Fact]
    public void NewInstallStartsFromTheRecordDefaultsAndSavesSurviveARestart()
    {
        using var play = new Play(0);
        var stats = play.Stats;
        Assert.Equal(1, stats.NumberOfHealthPacksAvailable);
        Assert.Equal(1, stats.gunUpdgradeLevel);
        Assert.Equal(2, stats.currentControlSettings);
        Assert.Equal(1, stats.currentCamSettings);
        Assert.Equal(1, stats.graphicsQuality);
        Assert.True(stats.isMusicOn && stats.isSoundFxOn);
        Assert.Equal(0, stats.slectedJetId);

        stats.SetHighScore(1234);
        stats.slectedJetId = 2;
        // The jet id is saved by the part III object and file calls; graphicsQuality changes only
        // after them and is kept by the part II file write.
        stats.SaveDataToObjectPartIII();
        stats.SaveDataToFileSaveGamePartIII();
        stats.graphicsQuality = 0;
        stats.SaveDataToFileSaveGamePartII();
        stats.StoreUnlockedAchievementId(9, "ACHIEVEMENT_ID_PLACEHOLDER");

        var again = Restarted();
        Assert.Equal(1234, again.GetHighScore());
        Assert.Equal(2, again.slectedJetId);
        Assert.Equal(0, again.graphicsQuality);
        // Only achievement 9 was stored, so 8 stays locked.
        Assert.True(again.GetAchievementState(9));
        Assert.False(again.GetAchievementState(8));
        Assert.Equal(-1, again.gameState);
    }

    [Fact]
    public void UnpaidPurchasesGrantNothingAndPaidOnesAreGrantedAndSaved()
    {
        using var play = new Play(0);
        // Before any payment the store refuses both products and no flag or level changes.
        play.Stats.PurchaseProduct("missile_2");
        play.Stats.PurchaseProduct("mig_pack_1");
        Assert.Equal(0, play.Stats.missileUpgradeLevel);
        Assert.False(play.Stats.isJetPack_2_Purchased);
        Assert.False(play.Stats.isInappDone);

        // Paid before each of the three purchases: missile_2 gives missile level 2, machinegun_3
        // gun level 3, mig_pack_1 the second jet pack only.
        Store.PayNextPurchase();
        play.Stats.PurchaseProduct("missile_2");
        Store.PayNextPurchase();
        play.Stats.PurchaseProduct("mig_pack_1");
        Store.PayNextPurchase();
        play.Stats.PurchaseProduct("machinegun_3");

        var again = Restarted();
        Assert.Equal(2, again.missileUpgradeLevel);
        Assert.Equal(3, again.gunUpdgradeLevel);
        Assert.True(again.isJetPack_2_Purchased);
        Assert.False(again.isJetPack_3_Purchased);
        Assert.True(again.isInappDone);
    }

    [Fact]
    public void ControlSchemeCodesAreTheOnesTheSettingsScreenReads()
    {
        using var play = new Play(0);
        var stats = play.Stats;
        // Control codes: simulator 1, tilt 2 (the default), joystick 3.
        stats.SetSimulatorControlsOn();
        Assert.Equal(1, stats.currentControlSettings);
        stats.SetJoystickControlsOn();
        Assert.Equal(3, stats.currentControlSettings);
        stats.SetTiltControlsOn();
        Assert.Equal(2, stats.currentControlSettings);
        stats.SetJoystickControlsOn();
        stats.StorePauseMenuSettings();
        stats.SaveDataToFile();
        Restarted();
        play.Do("tap settingsButton");
        Assert.True(GameStatistics.GetInstance("test").oldJoystick);
        Assert.Equal("simulatorOff", play.Find<GUITexture>("simulatorOn").texture.name);
    }
}
