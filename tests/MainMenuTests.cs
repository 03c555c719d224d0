using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void MenuOpensWithSettingsLoadedMusicPlayingAndButtonsLaidOut()
    {
        using var play = new Play(0);
        Assert.Contains(" MainMenu", play.Trace.Split('\n').First(l => l.StartsWith("[analytics]")));
        Assert.Contains("[store] started", play.Trace);
        var menu = play.Find<MainMenuGuiManager>("MainMenu");
        Assert.True(menu.musicFileSource.isPlaying);
        Assert.True(play.Shows("newGameButton"));
        Assert.Equal(new Rect(755.2f, 381.6f, 1280 / 4.4239f, 720 / 2.735f).ToString(), play.Find<GUITexture>("newGameButton").GetScreenRect().ToString());
        Assert.Equal(2, play.Stats.currentControlSettings);
    }
}
