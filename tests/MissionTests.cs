using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
    static Transform Player => GameObject.FindGameObjectWithTag("PlayerPlane").transform;

    [Fact]
    public void LevelStartsOnCalibrationThenIntroAndSkipHandsOverTheJet()
    {
        using var play = new Play(1);
        Assert.True(play.Shows("calibrateScreen"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(-1, play.Stats.gameState);
        play.Do("tilt 0 -0.5 -0.8", "tap calibrateButton");
        Assert.Equal(1, play.Stats.gameState);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.5f, play.Stats.calibrationValue, 3);
        Assert.False(play.Shows("calibrateScreen"));
        Assert.True(play.Find<Camera>("introCam").enabled);
        play.Do("tap skip");
        Assert.False(play.Find<Camera>("introCam").enabled);
        Assert.True(play.Find<Camera>("closeCam").enabled);
        Assert.True(play.Stats.showControls);
        Assert.True(play.Shows("fireButton") && play.Shows("pauseButton"));
        Assert.Equal("Targets  :  0/2", play.Find<GUIText>("topLeftMessage").text);
    }
}
