/*
 * Tests the tap-tap game for two, three and four players. Build puts the manager and item spawner
 * on one tagged object, fills the spawner's prefab list with falling shield and pick-up items, and
 * adds a bottom trigger and a camera. Next polls frames until a collider it has not seen appears
 * at the spawn point, so the tests can tap each item as it spawns and check per-colour scores,
 * pick-up effects, fall speed, timing and the win or tie panels. Build resets the instance state
 * and must run before the other helpers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TapTapTests : SceneTest
{
    /// <summary>Per player count: manager, spawner, falling script, multiplier, slow, bomb (none for 4), then the shields.</summary>
    static readonly Dictionary<int, System.Type[]> Scripts = new Dictionary<int, System.Type[]>
    {
        [2] = new[] { typeof(ManagerTapTap2Players), typeof(InstantiateRandomPrefab2Players), typeof(MovimientoAbajo2Players), typeof(Multiplicador2Players),
            typeof(Slow2Players), typeof(Bomba2Players), typeof(Player1Azul2Players), typeof(Player4Rojo2Players) },
        [3] = new[] { typeof(ManagerTapTap3Players), typeof(InstantiateRandomPrefab3Players), typeof(MovimientoAbajo3Players), typeof(Multiplicador3Players),
            typeof(Slow3Players), typeof(Bomba3Players), typeof(Player1Azul3Players), typeof(Player3Amarillo3Players), typeof(Player4Rojo3Players) },
        [4] = new[] { typeof(ManagerTapTap4Players), typeof(InstantiateRandomPrefab), typeof(MovimientoAbajo), typeof(Multiplicador),
            typeof(Slow), null, typeof(Player1Azul), typeof(Player2Verde), typeof(Player3Amarillo), typeof(Player4Rojo) },
    };

    /// <summary>
    /// Items appear at the manager's position, so this point is where Next looks for new ones.
    /// </summary>
    static readonly Vector3 Spawn = new Vector3(0, 4);
    System.Type[] scripts;
    MonoBehaviour manager;
    /// <summary>
    /// Items seen so far and their spawn times, kept in the same order; Next uses items to skip
    /// colliders already counted.
    /// </summary>
    readonly List<Collider2D> items = new List<Collider2D>();
    readonly List<float> spawnTimes = new List<float>();

    /// <summary>The scene as wired: manager and spawner on the tagged object above the screen, item prefabs, trigger, camera.</summary>
    void Build(int players, bool pickUps = true)
    {
        scripts = Scripts[players];
        items.Clear();
        spawnTimes.Clear();
        var go = new GameObject("Manager") { tag = "ManagerGameTag" };
        go.transform.position = Spawn;
        manager = (MonoBehaviour)go.AddComponent(scripts[0]);
        var sound = new GameObject("SonidoGanador");
        var winner = sound.AddComponent<SonidoWinner>();
        winner.SonidoGanador = sound.AddComponent<AudioSource>();
        winner.enabled = false;
        // SonidoGanador is set before Wire, so it keeps the object whose AudioSource is checked
        // when the round is won.
        scripts[0].GetField("SonidoGanador").SetValue(manager, sound);
        Wire(manager);
        foreach (var f in scripts[0].GetFields().Where(f => f.FieldType == typeof(GameObject)))
            if (f.Name == "Play" || f.Name.StartsWith("PanelWin") || f.Name.StartsWith("EscudoWin")) G(f.Name).SetActive(false);
        var smoke = EngineHost.Prefab("Humo");
        smoke.tag = "Humo";
        // The spawner is added to the manager's object, and its Prefabs list is filled in place
        // below.
        var prefabs = (List<GameObject>)scripts[1].GetField("Prefabs").GetValue(go.AddComponent(scripts[1]));
        // With pick-ups, the first three scripts are skipped, keeping the multiplier, slow, bomb
        // and shields; without them only the shields remain. The null bomb of four players is
        // filtered out.
        foreach (var type in scripts.Skip(pickUps ? 3 : 6).Where(t => t != null))
        {
            var prefab = EngineHost.Prefab(type.Name);
            prefab.AddComponent<BoxCollider2D>();
            var script = prefab.AddComponent(type);
            (type.GetField("ExplosionHumo") ?? type.GetField("ExplosionBomba")).SetValue(script, smoke);
            // Every item also carries the count's falling script.
            prefab.AddComponent(scripts[2]);
            prefabs.Add(prefab);
        }
        var bottom = new GameObject("DestruirPrefab") { tag = "DestruirPrefab" };
        // The removal trigger lies 20 wide across y −7, below the screen.
        bottom.transform.position = new Vector3(0, -7);
        bottom.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
        MainCamera();
        EngineHost.Frame();
    }

    object F(string name) => manager.GetType().GetField(name).GetValue(manager);
    GameObject G(string name) => (GameObject)F(name);
    void Click(string name) => manager.GetType().GetMethod("Click" + name).Invoke(manager, null);
    float Cuenta => (float)F("Cuenta");
    /// <summary>
    /// Shield colours in script order; for example, three players give Azul, Amarillo, Rojo.
    /// </summary>
    string[] Colours => scripts.Skip(6).Select(t => Shield(t).colour).ToArray();
    int[] Scores() => Colours.Select(c => (int)F("Score" + c)).ToArray();

    /// <summary>The panel digit and colour of a shield script ("Player3Amarillo3Players" is 3, "Amarillo").</summary>
    static (string digit, string colour) Shield(System.Type t)
    {
        // For example, "Player4Rojo2Players" gives ("4", "Rojo"). Types such as Slow do not match,
        // and their (null, null) marks them as not being shields.
        var m = System.Text.RegularExpressions.Regex.Match(t.Name, "^Player([0-9])([A-Z][a-z]+)");
        return m.Success ? (m.Groups[1].Value, m.Groups[2].Value) : (null, null);
    }

    /// <summary>
    /// Reads the item's MonoBehaviour, which is the item script added in Build ahead of the falling
    /// script.
    /// </summary>
    static System.Type Script(Collider2D item) => item.GetComponent<MonoBehaviour>().GetType();

    void Play()
    {
        foreach (var c in Colours) Click(c);
        Click("Play");
        while (Cuenta > 1) EngineHost.Frame();
    }

    /// <summary>Runs frames, with the given touches held, until a new item sits at the spawner; null after 3 s without one.</summary>
    Collider2D Next(params Touch[] held)
    {
        // The three-second limit is in game time.
        for (var start = Time.time; Time.time - start < 3;)
        {
            EngineHost.Touches(held);
            EngineHost.Frame();
            var found = Physics2D.OverlapPoint(Spawn);
            // A collider already in items is an earlier item still over the spawn point, so
            // polling goes on.
            if (found == null || items.Contains(found)) continue;
            items.Add(found);
            spawnTimes.Add(Time.time);
            return found;
        }
        return null;
    }

    Collider2D Await(System.Func<System.Type, bool> kind)
    {
        Collider2D item;
        // Keeps taking spawned items until one matches the kind.
        while (!kind(Script(item = Next()))) { }
        return item;
    }

    /// <summary>The latest item of that kind still on screen, or else the next one spawned.</summary>
    Collider2D OnScreen(System.Func<System.Type, bool> kind) =>
        items.LastOrDefault(i => i != null && i.transform.position.y > -4.5f && kind(Script(i))) ?? Await(kind);

    static void Tap(Collider2D item, int finger = 0)
    {
        // One Began touch on the item's position with the given finger, for a single frame.
        EngineHost.Touches(TouchAt(item.transform.position, TouchPhase.Began, finger));
        EngineHost.Frame();
    }

    [Theory, InlineData(2), InlineData(3), InlineData(4)]
    public void RoundScoresShieldTouchesAndShowsTheWinner(int players)
    {
        // Without pick-ups only shields fall, so every item belongs to a colour.
        Build(players, pickUps: false);
        var colours = Colours;
        foreach (var c in colours)
        {
            Assert.False(G("Play").activeSelf);
            Click(c);
            EngineHost.Frame();
        }
        Assert.True(G("Play").activeSelf);
        Click("Play");
        EngineHost.Frame();
        Assert.False(G("Play").activeSelf);

        var first = Next();
        // The first item spawns while Cuenta is between 1.18 and 1.2, before the countdown ends;
        // tapping it must score nothing and leave it in place.
        Assert.InRange(Cuenta, 1.18f, 1.2f);
        Tap(first);
        Assert.True(first != null);
        Assert.All(Scores(), s => Assert.Equal(0, s));
        while (Cuenta > 1) EngineHost.Frame();
        var start = Time.time;

        var expected = new int[colours.Length];
        var second = Next();
        // The second item follows 0.9 to 0.92 s after the first.
        Assert.InRange(spawnTimes[1] - spawnTimes[0], 0.9f, 0.92f);
        // Items fall at 3.1 units per second; for example, 0.91 s after spawning the first item is
        // at 4 − 2.821 = 1.179.
        Assert.Equal(Spawn.y - 3.1f * (Time.time - spawnTimes[0]), first.transform.position.y, 3);
        // A tap with finger 1 scores its shield's colour, destroys the item and leaves smoke at
        // the spawn point.
        Tap(second, 1);
        expected[System.Array.IndexOf(colours, Shield(Script(second)).colour)]++;
        Assert.Equal(expected, Scores());
        Assert.True(second == null);
        Assert.Equal(Spawn, GameObject.FindGameObjectWithTag("Humo").transform.position);
        // A Stationary touch held at the spawn while the third item arrives under it scores
        // nothing.
        var held = TouchAt(Spawn, TouchPhase.Stationary, 1);
        var third = Next(held);
        EngineHost.Touches(held);
        EngineHost.Frame();
        Assert.Equal(expected, Scores());
        Assert.True(third != null);

        float y;
        // The first item is followed until the bottom trigger destroys it; its last position seen
        // lies between −6.06 and −6.
        do { y = first.transform.position.y; EngineHost.Frame(); } while (first != null);
        Assert.InRange(y, -6.06f, -6f);

        // Other colours are tapped at most once each and the last colour every time, until 27 s
        // after the countdown, so the last colour must lead.
        var winner = colours.Length - 1;
        for (var item = Next(); Time.time < start + 27; item = Next())
        {
            var c = System.Array.IndexOf(colours, Shield(Script(item)).colour);
            if (c != winner && expected[c] > 0) continue;
            Tap(item);
            expected[c]++;
            Assert.Equal(expected, Scores());
        }
        Assert.True(expected[winner] > expected.Take(winner).Max());
        var last = Next();
        while (Time.time < start + 29.9f) EngineHost.Frame();
        Assert.True(((AudioSource)F("SonidoFondo")).isPlaying);
        Assert.DoesNotContain(scripts[0].GetFields(), f => f.Name.StartsWith("PanelWinPlayer") && G(f.Name).activeSelf);

        Run(0.2f);
        var digit = Shield(scripts.Last()).digit;
        // By 30.1 s the only Win objects shown are the last shield's PanelWinPlayer and EscudoWin.
        var shown = scripts[0].GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name.Contains("Win") && G(f.Name).activeSelf);
        Assert.Equal(new[] { "PanelWinPlayer" + digit, "EscudoWin" + digit }.OrderBy(n => n), shown.Select(f => f.Name).OrderBy(n => n));
        Assert.True(G("EscudoWin" + digit).GetComponent<Animator>().GetBool("EscudoWin"));
        Assert.True(((Animator)F("PanelWin")).GetBool("EntradaPanelWin"));
        Assert.True(G("SonidoGanador").GetComponent<AudioSource>().isPlaying);
        Assert.False(((AudioSource)F("SonidoFondo")).isPlaying);
        var (tiempo, lastY) = ((float)F("Tiempo"), last.transform.position.y);
        // After the win Tiempo stops and items stop falling.
        Run(1);
        Assert.Equal(tiempo, (float)F("Tiempo"));
        Assert.Equal(lastY, last.transform.position.y);
    }

    [Fact]
    public void PickUpsMultiplySlowDownAndBomb()
    {
        foreach (var players in new[] { 2, 3, 4 })
        {
            System.Func<System.Type, bool> shield = t => Shield(t).colour != null;
            int ScoreOf(Collider2D item) => (int)F("Score" + Shield(Script(item)).colour);

            // Each pick-up gets a new scene and Build, so its effect cannot leak into the next
            // check.
            EngineHost.NewScene();
            Build(players);
            Play();
            Tap(Await(t => t == scripts[3]));
            var picked = Time.time;
            Assert.True(((AudioSource)F("SonidoMultiplicador")).isPlaying);
            var item = OnScreen(shield);
            var before = ScoreOf(item);
            Tap(item);
            // Within five seconds of the multiplier, a shield tap adds 5; after 5.05 s it adds 1.
            Assert.Equal(before + 5, ScoreOf(item));
            while (Time.time < picked + 5.05f) EngineHost.Frame();
            item = OnScreen(shield);
            before = ScoreOf(item);
            Tap(item);
            Assert.Equal(before + 1, ScoreOf(item));

            EngineHost.NewScene();
            Build(players);
            Play();
            Tap(Await(t => t == scripts[4]));
            picked = Time.time;
            EngineHost.Frame();
            // The slow pick-up holds timeScale at 0.4, then returns it to 1 between 1.45 and 1.55
            // s of game time after the tap.
            Assert.Equal(0.4f, Time.timeScale);
            while (Time.time < picked + 1.45f) EngineHost.Frame();
            Assert.Equal(0.4f, Time.timeScale);
            while (Time.time < picked + 1.55f) EngineHost.Frame();
            Assert.Equal(1f, Time.timeScale);

            // Four players have no bomb.
            if (scripts[5] == null) continue;
            EngineHost.NewScene();
            Build(players);
            Play();
            var bomb = Await(t => t == scripts[5]);
            var scores = Scores();
            Tap(bomb);
            // The bomb takes between 1 and 9 points from every colour.
            Assert.All(scores.Zip(Scores(), (b, a) => b - a), lost => Assert.InRange(lost, 1, 9));
            Assert.True(((AudioSource)F("SonidoBomba")).isPlaying);
        }
    }

    [Fact]
    public void TutorialLoadsEscapeAndAnUntouchedRoundTies()
    {
        foreach (var players in new[] { 2, 3, 4 })
        {
            EngineHost.NewScene();
            Build(players);
            Assert.True(G("Tutorial").activeSelf);
            Click("Tutorial");
            Assert.False(G("Tutorial").activeSelf);
            EngineHost.NewScene();
            Build(players);
            Assert.False(G("Tutorial").activeSelf);

            foreach (var (click, scene) in new[] { ("Restart", $"TapTap{players}Players"), ("SelectGame", $"SelectGame{players}Players"),
                ("SelectPlayers", "SelectPlayersScene") })
            {
                AfterFade(() => Click(click), scene);
                Assert.True(((Animator)F("PanelFundido")).GetBool("Fundido"));
            }

            foreach (var c in Colours) Click(c);
            Click("Play");
            Run(1);
            EngineHost.PressKey(KeyCode.Escape);
            Run(1.05f);
            Assert.Equal($"SelectGame{players}Players", Loaded);
            // Escape one second into the countdown loads the game-selection scene, with
            // Handheld.Vibrate as the second-last recorded call.
            Assert.Equal("Handheld.Vibrate", EngineHost.Calls[^2]);
            while (Cuenta > 1) EngineHost.Frame();
            // After the countdown, Escape adds no recorded calls.
            var calls = EngineHost.Calls.Count;
            EngineHost.PressKey(KeyCode.Escape);
            Run(1.05f);
            Assert.Equal(calls, EngineHost.Calls.Count);

            Run(30);
            // With nothing tapped, the round ties; the tie panel is named by the shield digits
            // joined with "y", for example "1y4" for two players and "1y2y3y4" for four.
            var tie = string.Join("y", scripts.Skip(6).Select(t => Shield(t).digit));
            Assert.True(G("PanelWin" + tie).activeSelf);
            Assert.True(G("EscudoWin" + tie).activeSelf);
            Assert.False(G("PanelWinPlayer1").activeSelf);
        }
    }
}
