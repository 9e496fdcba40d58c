/*
 * Drives the First Shoot and Touchdown managers, plus a tile-spawning PrefabManager, frame by
 * frame through EngineHost and checks what each one shows, plays and loads. FirstShoot and
 * Touchdown build a scene around a manager reached through dynamic, wire its public fields by name
 * or by reflection, and hide the objects the tests later expect to appear. Start then takes each
 * game through the same sequence: confirm each side, press Play, wait out the countdown. After
 * that each test fires shots or taps and places every timed effect between two Run calls. The
 * shared tutorial, fade and Escape rules are checked once per manager in a loop.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FirstShootTouchdownTests : SceneTest
{
    /// <summary>A First Shoot scene: hidden targets with a Button and their placing script, winner sounds on SonidoWinner.</summary>
    static dynamic FirstShoot<TM>(params Type[] targets) where TM : MonoBehaviour
    {
        // dynamic lets the helpers and tests read and write the manager's public fields by name
        // without referring to its type.
        dynamic m = Make<TM>();
        for (var i = 0; i < targets.Length; i++)
        {
            var target = new GameObject("Player" + (i + 1));
            target.AddComponent<Button>();
            target.AddComponent(targets[i]);
            target.SetActive(false);
            // Target i goes into the manager's field Player(i+1) by reflection, so TM needs one
            // such public field for each type passed; GetField gives null for a missing one, and
            // SetValue then throws.
            typeof(TM).GetField("Player" + (i + 1)).SetValue(m, target);
        }
        // The two sounds are separate objects, each with its own SonidoWinner script, so Sounding
        // can check each one alone.
        m.SonidoDisparoMuerte = Sound<SonidoWinner>();
        m.SonidoGanador = Sound<SonidoWinner>();
        // Every field read here must already hold a GameObject, or SetActive throws on null;
        // hiding them lets the tests see which ones the manager turns on.
        foreach (var hidden in new GameObject[] { m.Play, m.BangSheriff, m.BangForajido, m.WastedRojo, m.WastedAzul, m.WinAzul, m.WinRojo, m.EstrellaSheriff, m.SacoDollar })
            hidden.SetActive(false);
        return m;
    }

    /// <summary>A Touchdown scene: hidden markers with the tap scripts, the win triggers at x -4.5 and 4.5.</summary>
    static (dynamic m, dynamic p1, dynamic p2) Touchdown<TM, T1, T2>() where TM : MonoBehaviour where T1 : MonoBehaviour where T2 : MonoBehaviour
    {
        dynamic m = Make<TM>();
        // Each marker and goal is a 1 by 1 BoxCollider2D at y 0, and two such boxes overlap only
        // while their centres are less than 1 apart. A marker starting 4 units from a goal must
        // therefore move more than 3 to reach it.
        GameObject Body(string name, float x, string tag = "Untagged")
        {
            var go = new GameObject(name) { tag = tag };
            go.transform.position = new Vector3(x, 0);
            go.AddComponent<BoxCollider2D>();
            return go;
        }
        GameObject a = Body("Player1", -0.5f), b = Body("Player2", 0.5f);
        Body("Goal1", -4.5f, "WinPlayer1");
        Body("Goal2", 4.5f, "WinPlayer2");
        // Both tap scripts get both markers and the manager object, because in the 2-player test
        // one player's tap moves both markers.
        dynamic p1 = a.AddComponent<T1>(), p2 = b.AddComponent<T2>();
        foreach (var p in new[] { p1, p2 })
        {
            p.Player1 = a;
            p.Player2 = b;
            p.ManagerGame = m.gameObject;
        }
        // The Animators are added before the markers are hidden, and the tests expect the hidden
        // markers to be shown once the countdown ends.
        foreach (var marker in new[] { a, b })
        {
            marker.AddComponent<Animator>();
            marker.SetActive(false);
        }
        m.Player1 = a;
        m.Player2 = b;
        // Unlike First Shoot, this manager's winner-sound field holds the GameObject, so the tests
        // fetch its AudioSource with GetComponent.
        m.SonidoWinner = Sound<SonidoWinnerTouchdown>().gameObject;
        foreach (var hidden in new GameObject[] { m.PlayBoton, m.Player1Boton, m.Player2Boton, m.WinAzul, m.WinRojo })
            hidden.SetActive(false);
        return (m, p1, p2);
    }

    /// <summary>An AudioSource with its winner-sound script, disabled until the manager enables it.</summary>
    static AudioSource Sound<T>() where T : MonoBehaviour
    {
        var source = new GameObject(typeof(T).Name).AddComponent<AudioSource>();
        var script = source.gameObject.AddComponent<T>();
        // The script's first public field is set to the source; with no public field the index
        // throws, and a field that cannot hold an AudioSource makes SetValue throw.
        typeof(T).GetFields()[0].SetValue(script, source);
        script.enabled = false;
        return source;
    }

    static bool Sounding(dynamic source) => ((AudioSource)source).isPlaying;

    /// <summary>Confirms all but the last, checks Play is hidden, confirms the last, checks Play shows, presses Play, ends the countdown.</summary>
    static void Start(MonoBehaviour m, GameObject play, params Action[] confirms)
    {
        // One frame runs before the first check, so Play is seen hidden only after the scene's
        // scripts have had a frame.
        EngineHost.Frame();
        for (var i = 0; i < confirms.Length; i++)
        {
            Assert.False(play.activeSelf);
            confirms[i]();
            EngineHost.Frame();
        }
        Assert.True(play.activeSelf);
        ((dynamic)m).ClickPlay();
        // After ClickPlay and 2.4 s, Play must be hidden again.
        Run(2.4f);
        Assert.False(play.activeSelf);
    }

    static void InRange(GameObject target, float low, float high)
    {
        Assert.InRange(target.transform.position.x, low, high);
        // Every target is expected in the same vertical band, y 60 to 389, whatever its x range.
        Assert.InRange(target.transform.position.y, 60, 389);
    }

    [Fact]
    public void FirstShoot2PlayersOneHitWinsThenBangsDeathWinnerSoundAndWastedOnTheirTimers()
    {
        var m = FirstShoot<ManagerGameFirstShoot2Players>(typeof(Player1FirstShoot2Players), typeof(Player2FirstShoot2Players));
        Start((MonoBehaviour)m, (GameObject)m.Play, () => m.ClickRojo1(), () => m.ClickAzul1());
        Assert.True(Sounding(m.SonidoFondo));
        GameObject blue = m.Player1, red = m.Player2;
        Assert.False(blue.activeSelf);
        // Right after Start the targets are still hidden; 0.15 s later both must show, blue
        // between x 60 and 344 and red between 460 and 744.
        Run(0.15f);
        Assert.True(blue.activeSelf && red.activeSelf);
        InRange(blue, 60, 344);
        InRange(red, 460, 744);

        m.ClickDisparoAzul1();
        EngineHost.Frame();
        // ClickDisparoAzul1 must leave the blue target at zero scale with its Button disabled,
        // keep red's Button enabled, and show the blue win.
        Assert.Equal(Vector3.zero, blue.transform.localScale);
        Assert.False(blue.GetComponent<Button>().enabled);
        Assert.True(red.GetComponent<Button>().enabled);
        Assert.True(m.WinAzul.activeSelf && m.SacoDollar.activeSelf);
        Assert.False(m.WinRojo.activeSelf || blue.activeSelf || red.activeSelf);
        Assert.True(m.PanelWin.GetComponent<Animator>().GetBool("EntradaPanelWin"));
        // SonidoDisparoMuerte is only checked one frame after the shot's frame.
        EngineHost.Frame();
        Assert.True(Sounding(m.SonidoDisparoMuerte));

        // Worked timeline, as time run since the shot: 0.25 and 0.35 bracket the bangs, 1.9 and
        // 2.0 the Forajido's death, 2.9 and 3.0 the switch from the background music to the winner
        // sound, and 4.4 and 4.5 WastedRojo. Each pair places one timer's due time between its two
        // checks.
        Run(0.25f);
        Assert.False(m.BangSheriff.activeSelf);
        Run(0.1f);
        Assert.True(m.BangSheriff.activeSelf && m.BangForajido.activeSelf);
        Run(1.55f);
        Assert.False(m.Forajido.GetComponent<Animator>().GetBool("Muerte"));
        Run(0.1f);
        Assert.True(m.Forajido.GetComponent<Animator>().GetBool("Muerte"));
        // By 2.0 s BangForajido must be destroyed, while the Sheriff stays alive.
        Assert.True(m.BangForajido == null);
        Assert.False(m.Sheriff.GetComponent<Animator>().GetBool("Muerte"));
        Run(0.9f);
        Assert.True(Sounding(m.SonidoFondo));
        Run(0.1f);
        Assert.False(Sounding(m.SonidoFondo));
        Assert.True(Sounding(m.SonidoGanador));
        Run(1.4f);
        Assert.False(m.WastedRojo.activeSelf);
        Run(0.1f);
        Assert.True(m.WastedRojo.activeSelf);
        Assert.False(m.WastedAzul.activeSelf);
        // The win ran once: no later bang reaches the destroyed BangForajido, and Restart still works.
        Run(1f);
        AfterFade(() => m.ClickRestart(), "FirstShoot2Players");
    }

    [Fact]
    public void FirstShoot4PlayersRedWinsOnceBothBlueTargetsAreHit()
    {
        var m = FirstShoot<ManagerGameFirstShoot>(typeof(Player1FirstShoot), typeof(Player2FirstShoot), typeof(Player3FirstShoot), typeof(Player4FirstShoot));
        Start((MonoBehaviour)m, (GameObject)m.Play, () => m.ClickRojo1(), () => m.ClickAzul1(), () => m.ClickRojo2(), () => m.ClickAzul2());
        Run(0.15f);
        InRange(m.Player1, 250, 344);
        InRange(m.Player2, 460, 539);
        InRange(m.Player3, 60, 144);
        InRange(m.Player4, 660, 744);

        // Red's first shot removes Player2, one of the two blue targets. The win also needs
        // Player4, so WinRojo stays off until the second shot.
        m.ClickDisparoRojo1();
        EngineHost.Frame();
        Assert.False(m.WinRojo.activeSelf);
        Assert.False(m.Player2.GetComponent<Button>().enabled);
        Assert.Equal(Vector3.zero, m.Player2.transform.localScale);
        m.ClickDisparoRojo2();
        EngineHost.Frame();
        Assert.False(m.Player4.GetComponent<Button>().enabled);
        Assert.True(m.WinRojo.activeSelf && m.EstrellaSheriff.activeSelf);
        Assert.False(m.WinAzul.activeSelf || m.Player1.activeSelf);
        // Here the red win kills the Sheriff, the mirror image of the 2-player test, where blue's
        // win killed the Forajido.
        Run(2.05f);
        Assert.True(m.Sheriff.GetComponent<Animator>().GetBool("Muerte"));
        Assert.False(m.Forajido.GetComponent<Animator>().GetBool("Muerte"));
        // At 4.55 s after the win, WastedAzul must show and the winner sound must have replaced
        // the background music.
        Run(2.5f);
        Assert.True(m.WastedAzul.activeSelf);
        Assert.True(Sounding(m.SonidoGanador));
        Assert.False(Sounding(m.SonidoFondo));
        // The win ran once: no later bang reaches the destroyed BangSheriff.
        Assert.True(m.BangSheriff == null && m.BangForajido.activeSelf);
    }

    [Fact]
    public void Touchdown2PlayersTapsStackAsTheClockRunsAndBlueWinsAtItsTriggerWithCamerasTilting()
    {
        var (m, p1, p2) = Touchdown<ManagerGameTouchdown, Player1Script, Player2Script>();
        GameObject a = m.Player1, b = m.Player2;
        var camera1 = new GameObject("Camera1").AddComponent<Camara1FollowPlayer1>();
        var camera2 = new GameObject("Camera2").AddComponent<Camara2FollowPlayer2>();
        camera1.Player1 = a;
        camera2.Player2 = b;
        Start((MonoBehaviour)m, (GameObject)m.PlayBoton, () => m.ClickRojo(), () => m.ClickAzul());
        Assert.True(m.P1Azul.GetComponent<Animator>().GetBool("Entrada") && m.P7Rojo.GetComponent<Animator>().GetBool("Entrada"));
        Assert.True(Sounding(m.SonidoEntrada));
        Assert.True(m.CuentaRegresiva.activeSelf);
        Assert.False(a.activeSelf);
        Run(0.15f);
        Assert.True(a.activeSelf && b.activeSelf && m.Player1Boton.activeSelf && m.Player2Boton.activeSelf);
        Assert.True(m.P1Azul == null && m.P7Rojo == null);
        Assert.False(m.CuentaRegresiva.activeSelf || m.FlashesAbajo.activeSelf);

        // Worked: while the clock is near its start each tap moves both markers by 0.5. Two p2
        // taps carry a from -0.5 to 0.5 and b from 0.5 to 1.5.
        p2.ClickPlayer2();
        p2.ClickPlayer2();
        EngineHost.Frame();
        Assert.Equal(0.5f, a.transform.position.x, 3);
        Assert.Equal(1.5f, b.transform.position.x, 3);
        Assert.Equal(5f, camera1.transform.eulerAngles.z, 2);
        Assert.Equal(345f, camera2.transform.eulerAngles.z, 2);
        p1.ClickPlayer1();
        p1.ClickPlayer1();

        while (m.Cuenta > -3.5f) EngineHost.Frame();
        // Cuenta counts down as frames run. The flashes must be on once it has passed -3.5, and
        // off again once it has passed -5.
        Assert.True(m.FlashesAbajo.activeSelf && m.FlashesArriba.activeSelf);
        while (m.Cuenta > -5f) EngineHost.Frame();
        Assert.False(m.FlashesAbajo.activeSelf);

        // Each round starts from a at -0.5 and b at 0.5, and the step of one tap grows as the
        // clock falls. Worked: below -31 one p2 tap moves b to 2.1 and a to 1.1, since the step
        // there is 1.6.
        foreach (var (clock, step) in new[] { (-21f, 0.7f), (-31f, 1.6f), (-41f, 2.7f), (-51f, 4f) })
        {
            while (m.Cuenta > clock) EngineHost.Frame();
            p2.ClickPlayer2();
            Assert.Equal(0.5f + step, b.transform.position.x, 3);
            Assert.Equal(-0.5f + step, a.transform.position.x, 3);
            p1.ClickPlayer1();
            // One p1 tap moves them back by the same step, so the next round starts from the same
            // positions; positions change on the tap itself, with no frame in between.
            Assert.Equal(0.5f, b.transform.position.x, 3);
        }

        // With the step at 4, this tap carries b from 0.5 to 4.5, onto Goal2, and Win2 is set by
        // the next frame.
        p2.ClickPlayer2();
        EngineHost.Frame();
        Assert.True(p2.Win2);
        Assert.True(m.WinAzul.activeSelf && m.PanelWin.GetComponent<Animator>().GetBool("EntradaPanelWin"));
        Assert.True(m.CopaAzul.GetComponent<Animator>().GetBool("EntradaCopaAzul"));
        Assert.False(m.WinRojo.activeSelf || m.Player1Boton.activeSelf || Sounding(m.SonidoFondo));
        EngineHost.Frame();
        Assert.True(Sounding(m.SonidoWinner.GetComponent<AudioSource>()));
        // Taps after the win must move nothing, so b stays at 4.5.
        p1.ClickPlayer1();
        p2.ClickPlayer2();
        Assert.Equal(4.5f, b.transform.position.x, 3);
    }

    [Fact]
    public void Touchdown4PlayersRedWinsWhenItsMarkerReachesWinPlayer1()
    {
        var (m, p1, p2) = Touchdown<ManagerGameTouchdown4Players, Player1Script4Players, Player2Script4Players>();
        Start((MonoBehaviour)m, (GameObject)m.PlayBoton, () => m.ClickRojo1(), () => m.ClickAzul1(), () => m.ClickRojo2(), () => m.ClickAzul2());
        Run(0.15f);
        GameObject a = m.Player1;
        // Worked: six taps of 0.5 take marker a from -0.5 to -3.5, still 1 from Goal1 at -4.5, so
        // there is no overlap and no win yet. The seventh tap takes it to -4 and overlaps the
        // goal.
        for (var i = 0; i < 6; i++) p1.ClickPlayer1();
        EngineHost.Frame();
        Assert.Equal(-3.5f, a.transform.position.x, 3);
        Assert.False(p1.Win1);
        p1.ClickPlayer1();
        EngineHost.Frame();
        Assert.True(p1.Win1);
        Assert.True(m.WinRojo.activeSelf && m.WinRojo.GetComponent<Animator>().GetBool("WinRojo"));
        Assert.True(m.CopaRoja.GetComponent<Animator>().GetBool("EntradaCopaRoja"));
        Assert.False(m.WinAzul.activeSelf || m.Player2Boton.activeSelf || Sounding(m.SonidoFondo));
        EngineHost.Frame();
        Assert.True(Sounding(m.SonidoWinner.GetComponent<AudioSource>()));
        // A p2 tap after the win must leave a at -4.
        p2.ClickPlayer2();
        Assert.Equal(-4f, a.transform.position.x, 3);
    }

    [Fact]
    public void EveryManagerKeepsItsTutorialDismissedLoadsAfterTheFadeAndEscapesOnlyDuringTheCountdown()
    {
        // Each entry gives a builder, the scene that Restart must reload, and the picker scene
        // that Select Game and Escape go back to.
        var games = new (Func<dynamic>, string, string)[] {
            (() => FirstShoot<ManagerGameFirstShoot2Players>(typeof(Player1FirstShoot2Players), typeof(Player2FirstShoot2Players)), "FirstShoot2Players", "SelectGame2Players"),
            (() => FirstShoot<ManagerGameFirstShoot>(typeof(Player1FirstShoot), typeof(Player2FirstShoot), typeof(Player3FirstShoot), typeof(Player4FirstShoot)), "FirstShoot4Players", "SelectGame4Players"),
            (() => Touchdown<ManagerGameTouchdown, Player1Script, Player2Script>().m, "Touchdown2Players", "SelectGame2Players"),
            (() => Touchdown<ManagerGameTouchdown4Players, Player1Script4Players, Player2Script4Players>().m, "Touchdown4Players", "SelectGame4Players") };
        foreach (var (build, scene, select) in games)
        {
            var m = build();
            EngineHost.Frame();
            Assert.True(m.Tutorial.activeSelf);
            m.ClickTutorial();
            Assert.False(m.Tutorial.activeSelf);
            // After NewScene a freshly built manager must start with Tutorial hidden, so its
            // dismissal outlives the scene.
            EngineHost.NewScene();
            m = build();
            EngineHost.Frame();
            Assert.False(m.Tutorial.activeSelf);

            // Before Play, Escape is expected to load the picker, just as Select Game does.
            foreach (var (click, loads) in new (Action, string)[] {
                (() => m.ClickRestart(), scene), (() => m.ClickSelectGame(), select), (() => m.ClickSelectPlayers(), "SelectPlayersScene"),
                (() => EngineHost.PressKey(KeyCode.Escape), select) })
            {
                AfterFade(click, loads);
                // PanelFundido is read as an Animator here, and every one of these exits must set
                // its Fundido flag.
                Assert.True(m.PanelFundido.GetBool("Fundido"));
            }
            // Once Play has been pressed and 2.6 s have passed, Escape must add nothing to
            // EngineHost.Calls within 1.1 s, so it loads no scene then.
            m.ClickPlay();
            Run(2.6f);
            var calls = EngineHost.Calls.Count;
            EngineHost.PressKey(KeyCode.Escape);
            Run(1.1f);
            Assert.Equal(calls, EngineHost.Calls.Count);
            // Each game ends with NewScene, so the next one is built in its own scene.
            EngineHost.NewScene();
        }
    }

    [Fact]
    public void PrefabManagerStartsFiveTilesAndAddsAnotherPrefabAheadAsThePlayerPasses()
    {
        var player = new GameObject("Player") { tag = "Player" };
        var tiles = Make<PrefabManager>();
        tiles.tilePrefabs = new[] { EngineHost.Prefab("Tile0"), EngineHost.Prefab("Tile1"), EngineHost.Prefab("Tile2") };
        EngineHost.Frame();
        // Tiles are read by child index, so these checks also require the children to stay ordered
        // from back to front.
        Func<int, Transform> tile = tiles.transform.GetChild;
        Assert.Equal(5, tiles.transform.childCount);
        // Five tiles start 25 apart, at z -12, 13, 38, 63 and 88.
        for (var i = 0; i < 5; i++) Assert.Equal(-12 + 25 * i, tile(i).position.z, 3);

        player.transform.position = new Vector3(0, 0, 13);
        // At z 13 the player has not passed far enough, so the rear tile is still at -12.
        EngineHost.Frame();
        Assert.Equal(-12f, tile(0).position.z, 3);
        var previous = tile(4).name;
        var seen = new System.Collections.Generic.HashSet<string>();
        for (var i = 1; i <= 30; i++)
        {
            // Worked: at i 1 the player is at 13.5, the rear tile becomes the one at 13 and the
            // front one is at 113. Each later step repeats this 25 further on and keeps five
            // children.
            player.transform.position = new Vector3(0, 0, 13.5f + 25 * (i - 1));
            EngineHost.Frame();
            Assert.Equal(5, tiles.transform.childCount);
            Assert.Equal(-12 + 25 * i, tile(0).position.z, 3);
            Assert.Equal(88 + 25 * i, tile(4).position.z, 3);
            // Each new front tile must differ in name from the one before it, and over 30 steps
            // all three prefabs must appear.
            Assert.NotEqual(previous, tile(4).name);
            previous = tile(4).name;
            seen.Add(previous);
        }
        Assert.Equal(3, seen.Count);
    }
}
