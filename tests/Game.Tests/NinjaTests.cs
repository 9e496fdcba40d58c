/*
 * Drives the ninja dodge game's managers for two, three and four players through the engine host,
 * building each scene by hand with reflection and the SceneTest wiring helpers. The theory
 * confirms the colours, runs the countdown and drags the first player out of the shuriken line. It
 * then follows the launcher's throw spacing through three bands of Cuenta, drags the others into
 * the line, and checks their deaths and the win panels. The other tests check the four-player
 * hitbox against a shuriken, and the tutorial flag, Escape and faded scene loads for every player
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lean.Touch;
using UnityEngine;
using Xunit;

public class NinjaTests : SceneTest
{
    /// <summary>
    /// Reads a public instance field by name. GetField returns null for a missing or non-public
    /// name, so a misspelt field ends the test with a NullReferenceException rather than a failed
    /// assertion.
    /// </summary>
    private static object Field(object o, string name) => o.GetType().GetField(name).GetValue(o);
    private static void Field(object o, string name, object value) => o.GetType().GetField(name).SetValue(o, value);
    private static GameObject Go(object o, string name) => (GameObject)Field(o, name);
    /// <summary>
    /// Looks up the script type by full name in the assembly that holds ManagerGame, so per-count
    /// variants can be picked from strings. For an unknown name, GetType returns null.
    /// </summary>
    private static MonoBehaviour Add(GameObject go, string type) => (MonoBehaviour)go.AddComponent(typeof(ManagerGame).Assembly.GetType(type));
    /// <summary>
    /// Positions after drags and physics steps are floats, so this compares by distance with a
    /// 0.001 tolerance and reports both vectors on failure.
    /// </summary>
    private static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, $"{expected} != {actual}");

    /// <summary>A player: its collider, the drag and its death script, with a hidden death effect and a death sound.</summary>
    private static MonoBehaviour Player(GameObject manager, string death, int n, Vector3 at)
    {
        var player = new GameObject("Player" + n);
        player.transform.position = at;
        player.AddComponent<CircleCollider2D>().radius = 0.4f;
        player.AddComponent<LeanDraggable2D>().ManagerGameObject = manager;
        // The death pattern is filled with the player number; for example
        // "DeathCollisionPlayer{0}Players2" with n = 4 gives "DeathCollisionPlayer4Players2".
        var script = Add(player, string.Format(death, n));
        Field(script, "ManagerGameObject", manager);
        Field(script, "Player" + n, player);
        // Wire gives every still-null public field of the death script its own object, including
        // MuertePlayer n. That object is hidden here so that the test can later see the death turn
        // it on.
        Go(Wire(script), "MuertePlayer" + n).SetActive(false);
        return script;
    }

    /// <summary>A finger goes down on the player, moves it to the point in ten steps, and lifts.</summary>
    private static void Drag(GameObject player, Vector3 to)
    {
        var from = player.transform.position;
        // i runs from 0 to 10, giving eleven touches: a Began at the start, then Moved steps, the
        // last one exactly at the target because i / 10 is then 1. Each touch gets its own frame.
        for (var i = 0; i <= 10; i++)
        {
            EngineHost.Touches(TouchAt(Vector3.Lerp(from, to, i / 10f), i == 0 ? TouchPhase.Began : TouchPhase.Moved));
            EngineHost.Frame();
        }
        // This last frame runs without any new touches being set.
        EngineHost.Frame();
    }

    /// <summary>
    /// Each row gives the manager type, the death script pattern, the launcher script, the Animator
    /// bool expected on player 1's entrance, the bool expected on Gafas, and the player numbers in
    /// play. Two players use 1 and 4; three players use 1, 3 and 4.
    /// </summary>
    [Theory]
    [InlineData(typeof(ManagerGameNinja2Players), "DeathCollisionPlayer{0}Players2", "InstanAbajo1Players2", "Entrada1Players2", "Gafas2Players", new[] { 1, 4 })]
    [InlineData(typeof(ManagerGameNinja3Players), "DeathCollisionPlayer{0}Players3", "InstanAbajo1Players3", "Entrada1Players3", "Gafas", new[] { 1, 3, 4 })]
    [InlineData(typeof(ManagerGame), "DeathCollisionPlayer{0}", "InstanArriba1", "Entrada1", "Gafas", new[] { 1, 2, 3, 4 })]
    public void RoundRunsFromColoursToTheLastPlayerStanding(Type type, string death, string launcherType, string entrada1, string gafas, int[] numbers)
    {
        MainCamera();
        new GameObject("LeanTouch").AddComponent<LeanTouch>();
        var managerObject = new GameObject("Manager");
        // Dynamic lets the same body read fields and call ClickPlay on whichever of the three
        // manager types the row names.
        dynamic m = managerObject.AddComponent(type);
        // The first player stands in the line of fire (y = 0); the others wait above it.
        var scripts = numbers.Select((n, i) => Player(managerObject, death, n, i == 0 ? Vector3.zero : new Vector3(i - 2, 2))).ToList();
        var players = scripts.Select(s => s.gameObject).ToList();
        // The manager's player fields have the same names as the player objects (Player1, Player4,
        // …). They are set before Wire, which would otherwise fill them with new empty objects.
        foreach (var p in players) Field(m, p.name, p);
        var winner = new GameObject("SonidoWinner").AddComponent<SonidoWinner>();
        // The winner-sound behaviour stays disabled; at the end the test checks only its
        // SonidoGanador AudioSource.
        winner.enabled = false;
        m.SonidoGanador = Wire(winner).gameObject;
        Wire((MonoBehaviour)m);
        m.Play.SetActive(false);
        // Play and every Panel…Win… object start hidden, so the later asserts that they are active
        // show that the manager turned them on.
        foreach (var f in type.GetFields().Where(f => f.Name.StartsWith("Panel") && f.Name.Contains("Win"))) ((GameObject)f.GetValue(m)).SetActive(false);

        // The launcher throws along -spawn.right: the spawn is turned half round, so toward +x.
        var prefab = EngineHost.Prefab("Shuriken");
        prefab.tag = "Suriken";
        prefab.AddComponent<CircleCollider2D>().radius = 0.2f;
        dynamic launcher = Add(new GameObject("Launcher"), launcherType);
        launcher.ManagerGame = managerObject;
        launcher.bala = prefab.AddComponent<Rigidbody2D>();
        launcher.spawn = new GameObject("Spawn").transform;
        launcher.spawn.position = new Vector3(-2.5f, 0);
        launcher.spawn.rotation = Quaternion.Euler(0, 0, 180);
        Wire((MonoBehaviour)launcher);
        // A tall trigger at x 3.5 with DestruirSurikens lies across the line of fire. By the end
        // of the throw loop, the first throw is expected to be gone.
        var edge = new GameObject("Edge");
        edge.transform.position = new Vector3(3.5f, 0);
        edge.AddComponent<BoxCollider2D>().size = new Vector2(1, 10);
        edge.AddComponent<DestruirSurikens>();

        EngineHost.Frame();
        // Only colours whose Click method exists are clicked, so smaller managers are confirmed
        // with fewer colours. Play must stay hidden until the last click.
        foreach (var colour in new[] { "Amarillo", "Verde", "Rojo", "Azul" }.Where(c => type.GetMethod("Click" + c) != null))
        {
            Assert.False(m.Play.activeSelf);
            type.GetMethod("Click" + colour).Invoke(m, null);
            EngineHost.Frame();
            Assert.False(Go(m, colour + "Boton").activeSelf);
        }
        Assert.True(m.Play.activeSelf);

        m.ClickPlay();
        Assert.True(m.SonidoPlay.isPlaying && m.SonidoFondo.isPlaying);
        var shown = new List<string>();
        // During the countdown (Cuenta above 1), every player collider must be off and the
        // background volume at 0. The text is sampled only while CuentaText is enabled.
        while (m.Cuenta > 1)
        {
            Assert.All(players, p => Assert.False(p.GetComponent<CircleCollider2D>().enabled));
            Assert.Equal(0f, m.SonidoFondo.volume);
            EngineHost.Frame();
            if (m.CuentaText.enabled) shown.Add(m.CuentaText.text);
        }
        // Distinct keeps first-appearance order, so the text must read 3, 2, 1 in that order with
        // nothing else in between.
        Assert.Equal(new[] { "3", "2", "1" }, shown.Distinct());
        Assert.False(m.CuentaText.enabled || m.Play.activeSelf || m.PanelOscuridad.activeSelf);
        // Every Puerta… Animator field must have its Abrir bool set once the countdown ends.
        Assert.All(type.GetFields().Where(f => f.Name.StartsWith("Puerta")), f => Assert.True(((Animator)f.GetValue(m)).GetBool("Abrir")));
        // Player 1's entrance bool depends on the count (the entrada1 column); every other player
        // uses "Entrada" plus its number.
        Assert.All(numbers, n => Assert.True(((Animator)Field(m, "EntradaPlayer" + n)).GetBool(n == 1 ? entrada1 : "Entrada" + n)));
        Assert.Equal(1f, m.SonidoFondo.volume);
        Assert.All(players, p => Assert.True(p.GetComponent<CircleCollider2D>().enabled));

        // A finger takes the first player out of the line of fire before the first throw.
        Drag(players[0], new Vector3(0, -2));
        Near(new Vector3(0, -2), players[0].transform.position);

        // Throws start once Cuenta passes RandomTime, spaced 4-8 s down to -20, 2-3 s to -40, 2-5 s past it.
        var thrown = new List<GameObject>();
        var bands = new HashSet<int>();
        float last = 0;
        while (m.Cuenta > -50)
        {
            float before = m.Cuenta;
            EngineHost.Frame();
            // The launcher's disparo changes on each throw; frames where it has not changed are
            // skipped.
            if (launcher.disparo == last) continue;
            // For the first throw only, Cuenta must have crossed RandomTime in this very frame.
            if (last == 0) Assert.True(before > launcher.RandomTime && m.Cuenta <= launcher.RandomTime);
            last = launcher.disparo;
            float cuenta = m.Cuenta;
            // The band is chosen from Cuenta after the frame. For example, Cuenta −25 gives band
            // 1, and the new disparo must then lie 2 to 3 s past Time.time.
            var (band, low, high) = cuenta >= -20 ? (0, 4f, 8f) : cuenta > -40 ? (1, 2f, 3f) : (2, 2f, 5f);
            Assert.InRange(last - Time.time, low, high);
            bands.Add(band);
            Assert.True(launcher.SonidoShuriken.isPlaying);
            // In the frame of the throw, the new shuriken still overlaps the spawn point, so it is
            // found there.
            var shuriken = Physics2D.OverlapPoint(launcher.spawn.position);
            Assert.Equal("Suriken", shuriken.tag);
            thrown.Add(shuriken.gameObject);
        }
        // All three bands must have been reached before Cuenta fell to −50.
        Assert.Equal(3, bands.Count);
        // A destroyed object compares equal to null, so this checks that the first shuriken is
        // gone.
        Assert.True(thrown[0] == null);
        // The newest shuriken is still on the line y = 0 and to the right of the spawn, so it is
        // travelling toward +x.
        Assert.Equal(0, thrown.Last().transform.position.y, 3);
        Assert.True(thrown.Last().transform.position.x > -2.5f);
        // No one has died yet: the first player was dragged clear, and the others still wait above
        // the line.
        Assert.All(players, p => Assert.True(p.activeSelf));

        // The others are dragged into the line: each is hit and dies, and the first player wins.
        foreach (var p in players.Skip(1)) Drag(p, new Vector3(p.transform.position.x, 0));
        // Twelve seconds spans several throws at the 2 to 5 s spacing of the last band.
        Run(12);
        // Zip pairs each death script with its player number; Skip(1) leaves out the surviving
        // first player.
        foreach (var (s, n) in scripts.Zip(numbers).Skip(1))
        {
            Assert.False(s.gameObject.activeSelf);
            Assert.True(Go(s, "MuertePlayer" + n).activeSelf);
            // The death effect must be shown where the dead player stood.
            Near(s.transform.position, Go(s, "MuertePlayer" + n).transform.position);
            Assert.True(((AudioSource)Field(s, "SonidoMuerte")).isPlaying);
        }
        Assert.True(players[0].activeSelf);
        Assert.True(m.PanelWin1.activeSelf && m.PanelWin2.activeSelf);
        Assert.True(m.PanelWin1.GetComponent<Animator>().GetBool("AnimationWin1") && m.PanelWin2.GetComponent<Animator>().GetBool("AnimationWin2"));
        // Both win panels for a player are shown for player 1 and for no one else.
        Assert.All(numbers, n => Assert.Equal(n == 1, Go(m, "Panel1WinPlayer" + n).activeSelf && Go(m, "Panel2WinPlayer" + n).activeSelf));
        Assert.True(m.Gafas.GetComponent<Animator>().GetBool(gafas));
        Assert.True(winner.SonidoGanador.isPlaying);
        Assert.False(m.SonidoFondo.isPlaying || m.InstanciarShurikens);
        Run(10);
        // disparo does not change over ten more seconds, so no throw is scheduled after the win.
        Assert.Equal(last, (float)launcher.disparo);
    }

    [Fact]
    public void FourPlayerHitboxTurnsOnPastTheCountdownAndDiesToAShuriken()
    {
        // Uses the four-player ManagerGame directly, without the launcher or drag setup.
        var m = new GameObject("Manager").AddComponent<ManagerGame>();
        var players = Enumerable.Range(1, 4).Select(n => new GameObject("Player" + n)).ToArray();
        var hitbox = new GameObject("DeathCollision");
        foreach (var (p, i) in players.Select((p, i) => (p, i)))
        {
            // Players stand at x −3, −1, 1 and 3 on y 3, with their colliders off.
            p.transform.position = new Vector3(2 * i - 3, 3);
            p.AddComponent<CircleCollider2D>().enabled = false;
        }
        hitbox.AddComponent<CircleCollider2D>();
        // The hitbox collider is added to the player colliders, so all five are checked together.
        var colliders = players.Append(hitbox).Select(p => p.GetComponent<CircleCollider2D>()).ToList();
        (m.Player1, m.Player2, m.Player3, m.Player4) = (players[0], players[1], players[2], players[3]);
        Wire(m);
        // The hitbox's DeathCollision is given the manager and the four players directly, not
        // through Wire.
        var d = hitbox.AddComponent<DeathCollision>();
        d.ManagerGameObject = m.gameObject;
        (d.Player1, d.Player2, d.Player3, d.Player4) = (players[0], players[1], players[2], players[3]);
        // An untagged body already on the hitbox: its enter, once the collider is on, does not kill.
        new GameObject("Other").AddComponent<CircleCollider2D>().gameObject.AddComponent<Rigidbody2D>();

        EngineHost.Frame();
        m.ClickPlay();
        // Until Cuenta reaches −0.1, all five colliders stay off in every frame; after that they
        // must all be on.
        while (m.Cuenta > -0.1f)
        {
            Assert.All(colliders, c => Assert.False(c.enabled));
            EngineHost.Frame();
        }
        Assert.All(colliders, c => Assert.True(c.enabled));
        EngineHost.Frame();
        // One frame after the colliders come on, the untagged body's contact has not taken out the
        // hitbox.
        Assert.True(hitbox.activeSelf);

        // A tagged shuriken at (−3, 0) is pushed along +x toward the hitbox at the origin.
        var shuriken = new GameObject("Shuriken") { tag = "Suriken" };
        shuriken.transform.position = new Vector3(-3, 0);
        shuriken.AddComponent<CircleCollider2D>().radius = 0.2f;
        shuriken.AddComponent<Rigidbody2D>().AddForce(new Vector2(100, 0));
        Run(2);
        Assert.False(hitbox.activeSelf);
    }

    [Fact]
    public void TutorialScenesAndEscapeForEachPlayerCount()
    {
        // Each pair gives the manager type and the player count used in the scene names.
        foreach (var (type, n) in new[] { (typeof(ManagerGameNinja2Players), 2), (typeof(ManagerGameNinja3Players), 3), (typeof(ManagerGame), 4) })
        {
            // The engine is reset for each count, since the base constructor resets it only once
            // per test.
            EngineHost.Reset();
            dynamic m = Wire((MonoBehaviour)new GameObject("Manager").AddComponent(type));
            EngineHost.Frame();
            Assert.True(m.Tutorial.activeSelf);
            m.ClickTutorial();
            Assert.False(m.Tutorial.activeSelf);
            // A fresh manager in a new scene must start with the tutorial hidden, so the choice
            // made by ClickTutorial outlives the scene.
            EngineHost.NewScene();
            m = Wire((MonoBehaviour)new GameObject("Manager").AddComponent(type));
            EngineHost.Frame();
            Assert.False(m.Tutorial.activeSelf);

            m.ClickPlay();
            Run(1);
            // Escape one second into the countdown must load the game-selection scene for this
            // count after the fade.
            EngineHost.PressKey(KeyCode.Escape);
            AfterFade(() => { }, $"SelectGame{n}Players");
            Assert.True(m.PanelFundido.GetBool("Fundido"));
            // After 1.5 more seconds the countdown is over; Escape must then add nothing to
            // EngineHost.Calls within 1.05 s.
            Run(1.5f);
            var calls = EngineHost.Calls.Count;
            EngineHost.PressKey(KeyCode.Escape);
            Run(1.05f);
            Assert.Equal(calls, EngineHost.Calls.Count);

            // Restart, SelectGame and SelectPlayers each load their scene only after the
            // one-second fade.
            AfterFade(() => m.ClickRestart(), $"NinjaDodge{n}Players");
            AfterFade(() => m.ClickSelectGame(), $"SelectGame{n}Players");
            AfterFade(() => m.ClickSelectPlayers(), "SelectPlayersScene");
        }
    }
}
