/*
 * Checks the menu managers: each button fades and then loads its scene by name, Escape goes back
 * one level, the random buttons reach every build index in their range, and the camera fit scripts
 * set the aspect. Loads are seen through AfterFade, Loaded and the active scene, while quits and
 * vibration show up in EngineHost.Calls.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void TitlePlayFadesThenLoadsPlayerSelectionAndExitQuits()
    {
        var title = Make<ManagerPlayScene>();
        EngineHost.Frame();
        AfterFade(title.ClickPlay, "SelectPlayersScene");
        Assert.True(title.SonidoClick.isPlaying);
        Assert.True(title.PanelFundido.GetBool("Fundido"));

        title.ClickExit();
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Frame();
        // ClickExit and the Escape key are each expected to quit, giving two entries, and the
        // vibration comes after them.
        Assert.Equal(new[] { "LoadScene SelectPlayersScene", "Application.Quit", "Application.Quit", "Handheld.Vibrate" }, EngineHost.Calls);
    }

    [Fact]
    public void PlayerCountLoadsItsPickerAndEscapeGoesBack()
    {
        var select = Make<ManagerSelectPlayersScene>();
        EngineHost.Frame();
        foreach (var (click, scene) in new (System.Action, string)[] {
            (select.Click2Players, "SelectGame2Players"), (select.Click3Players, "SelectGame3Players"), (select.Click4Players, "SelectGame4Players") })
            AfterFade(click, scene);
        EngineHost.PressKey(KeyCode.Escape);
        // Escape must lead back to PlayScene once 1.05 s have passed, and it must vibrate the
        // device.
        Run(1.05f);
        Assert.Equal("PlayScene", Loaded);
        Assert.Contains("Handheld.Vibrate", EngineHost.Calls);
    }

    [Fact]
    public void PickersLoadEachGameRandomInRangeAndBack()
    {
        var two = Make<ManagerGames2Players>();
        var three = Make<ManagerGames3Players>();
        var four = Make<ManagerGames4Players>();
        EngineHost.Frame();
        var picks = new (System.Action, string)[] {
            (two.ClickNinjaDodge, "NinjaDodge2Players"), (two.ClickTankWar, "TankWar2Players"), (two.ClickTouchdown, "Touchdown2Players"),
            (two.ClickTapTap, "TapTap2Players"), (two.ClickFirstShoot, "FirstShoot2Players"), (two.ClickBack, "SelectPlayersScene"),
            (three.ClickNinjaDodge, "NinjaDodge3Players"), (three.ClickTankWar, "TankWar3Players"), (three.ClickTapTap, "TapTap3Players"),
            (three.ClickBack, "SelectPlayersScene"), (four.ClickNinjaDodge, "NinjaDodge4Players"), (four.ClickTankWar, "TankWar4Players"),
            (four.ClickTouchdown, "Touchdown4Players"), (four.ClickTapTap, "TapTap4Players"), (four.ClickFirstShoot, "FirstShoot4Players"),
            (four.ClickBack, "SelectPlayersScene") };
        foreach (var (click, scene) in picks) AfterFade(click, scene);

        // Worked: the two-player button must reach all 4 indices from 14 to 17 within 40 draws,
        // the three-player one 11 and 12, and the four-player one 6 to 9. A run that misses one
        // index fails.
        foreach (var (click, low, high) in new (System.Action, int, int)[] { (two.ClickRandom, 14, 17), (three.ClickRandom, 11, 12), (four.ClickRandom, 6, 9) })
        {
            var seen = new System.Collections.Generic.HashSet<int>();
            for (var i = 0; i < 40; i++)
            {
                click();
                Run(1.05f);
                seen.Add(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
            }
            Assert.Equal(high - low + 1, seen.Count);
            Assert.All(seen, index => Assert.InRange(index, low, high));
        }

        // Only the four-player picker is left, so it alone handles the Escape that follows.
        Object.Destroy(two.gameObject);
        Object.Destroy(three.gameObject);
        EngineHost.Frame();
        EngineHost.PressKey(KeyCode.Escape);
        Run(1.05f);
        Assert.Equal("SelectPlayersScene", Loaded);
    }

    [Fact]
    public void CameraFitsSetTheAspectWhenTheyWake()
    {
        var camera = MainCamera();
        camera.gameObject.AddComponent<CameraFit>();
        // No frame runs between AddComponent and the check, so each script must set the aspect as
        // soon as it is added, and the later one wins.
        Assert.Equal(16f / 9f, camera.aspect, 4);
        camera.gameObject.AddComponent<CameraFitVertical>();
        Assert.Equal(9f / 16f, camera.aspect, 4);
    }
}
