/*
 * Plays the tank war game for two, three and four players in the engine host, building tanks,
 * shells, life counters and the manager from scripts looked up by name. Battle confirms the
 * colours and runs the entrance and countdown. It then has the winning tank shoot every other tank
 * three times, checking lives, explosions, deaths and the win, with Escape ignored mid-round and
 * honoured after the win. Other tests cover the tutorial flag and the menu buttons, shells of
 * different colours cancelling each other, and the shared gun's per-player reload with the edge
 * that clears its shells.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class TankTests : SceneTest
{
    // Player n: its colour in field names, and its shell's tag (the shell script is "Destruir" + tag; red has none).
    static readonly string[] Colour = { null, "Azul", "Verde", "Amarillo", "Rojo" };
    /// <summary>
    /// Index 0 is null in both arrays, so they are indexed directly by player number 1 to 4.
    /// </summary>
    static readonly string[] Shell = { null, "BalaAzul", "BalaVerde", "BalaAmarilla", "BalaRoja" };

    static Type GameType(string name) => typeof(Player1).Assembly.GetType(name);
    /// <summary>
    /// Reflection helpers over public instance fields and methods; a misspelt name ends with a
    /// NullReferenceException, not an assertion.
    /// </summary>
    static T Get<T>(object o, string field) => (T)o.GetType().GetField(field).GetValue(o);
    static GameObject G(object o, string field) => Get<GameObject>(o, field);
    /// <summary>
    /// A expects an Animator on the object, which Wire adds to every GameObject it creates.
    /// </summary>
    static Animator A(object o, string field) => G(o, field).GetComponent<Animator>();
    static void Set(object o, string field, object value) => o.GetType().GetField(field).SetValue(o, value);
    static void Call(object o, string method) => o.GetType().GetMethod(method).Invoke(o, null);

    /// <summary>How many scene objects carry the tag.</summary>
    static int Count(string tag)
    {
        var found = new List<GameObject>();
        // FindGameObjectWithTag returns one object at a time, so each one found is retagged "-" so
        // the next search moves on; all are then restored. For example, three tagged shells give
        // three finds, then null ends the loop and the result is 3.
        for (GameObject o; (o = GameObject.FindGameObjectWithTag(tag)) != null;) { found.Add(o); o.tag = "-"; }
        found.ForEach(o => o.tag = tag);
        return found.Count;
    }

    static GameObject Explosion(string tag)
    {
        // Explosions carry DestruirExplosion and their own tag, so Count can see them appear and
        // go.
        var explosion = EngineHost.Prefab(tag);
        explosion.tag = tag;
        explosion.AddComponent<DestruirExplosion>();
        return explosion;
    }

    static Rigidbody2D ShellPrefab(int n)
    {
        var shell = EngineHost.Prefab(Shell[n]);
        shell.tag = Shell[n];
        shell.AddComponent<CircleCollider2D>().radius = 0.1f;
        // The shell script is "Destruir" plus the shell's tag. Red has none, so its shell gets
        // only the collider and body. A found script receives the ExplosionBalas prefab.
        var script = GameType("Destruir" + Shell[n]);
        if (script != null) Set(Wire((MonoBehaviour)shell.AddComponent(script)), "explosionbalas", Explosion("ExplosionBalas"));
        // The Rigidbody2D is returned because the bala fields hold that type.
        return shell.AddComponent<Rigidbody2D>();
    }

    /// <summary>Tank n at x: a 1 x 1 trigger, its spawn inside it at the front, turned so that -right points along +x.</summary>
    static MonoBehaviour Tank(int n, float x)
    {
        var go = new GameObject("Player" + n);
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<Animator>();
        go.AddComponent<BoxCollider2D>();
        // The Player n script shares its object with the Animator and the box collider that shells
        // hit.
        var tank = (MonoBehaviour)go.AddComponent(GameType("Player" + n));
        var spawn = new GameObject("spawn").transform;
        spawn.parent = go.transform;
        spawn.position = new Vector3(x + 0.4f, 0, 0);
        spawn.rotation = Quaternion.Euler(0, 0, 180);
        // Spawn, bala and both explosions are set before Wire so that Wire leaves them alone; it
        // fills the remaining fields, such as the death effect, fire button and reload bubble.
        Set(tank, "spawn", spawn);
        Set(tank, "bala", ShellPrefab(n));
        Set(tank, "explosionbala", Explosion("Explosion"));
        Set(tank, "ExplosionGrandeFinal", Explosion("ExplosionGrande"));
        Wire(tank);
        // The death effect starts hidden so that its activation on the third hit can be seen.
        G(tank, "MuertePlayer" + n).SetActive(false);
        return tank;
    }

    static MonoBehaviour Lives(MonoBehaviour tank, int n)
    {
        var lives = (MonoBehaviour)new GameObject("VidasPlayer" + n).AddComponent(GameType("VidasPlayer" + n));
        Set(lives, "Player" + n, tank.gameObject);
        Wire(lives);
        // All three life images start hidden; after the first hit only the 2Vidas image must show.
        foreach (var image in new[] { "2Vidas", "1Vida", "0Vidas" }) G(lives, "Tanque" + Colour[n] + image).SetActive(false);
        return lives;
    }

    static MonoBehaviour Manager(int count, Dictionary<int, MonoBehaviour> tanks)
    {
        // The manager type comes from the count, for example ManagerGameTank3Players.
        var manager = (MonoBehaviour)new GameObject("Manager").AddComponent(GameType($"ManagerGameTank{count}Players"));
        var sound = new GameObject("SonidoGanadorTank");
        // The winner-sound behaviour stays disabled; only its SonidoGanador AudioSource is checked
        // after the win.
        Wire(sound.AddComponent<SonidoGanadorTank>()).enabled = false;
        Set(manager, "SonidoGanador", sound);
        foreach (var (n, tank) in tanks)
        {
            Set(manager, "Player" + n, tank.gameObject);
            // The manager shares each tank's fire button and reload bubble rather than getting new
            // objects from Wire.
            Set(manager, $"Player{n}Boton", G(tank, "BotonPlayer" + n));
            // The three-player manager names the bubble field Bocadillo plus colour plus Recarga,
            // and the others BocadilloTanque plus colour plus Recarga; for example, count 3 and
            // player 1 give BocadilloAzulRecarga.
            Set(manager, (count == 3 ? "Bocadillo" : "BocadilloTanque") + Colour[n] + "Recarga", G(tank, $"BocadilloTanque{Colour[n]}Recarga"));
        }
        Wire(manager);
        // Play, the fire buttons, the win images and the particles start hidden, so the asserts
        // below show the manager turning them on.
        G(manager, "Play").SetActive(false);
        foreach (var n in tanks.Keys)
        {
            G(manager, $"Player{n}Boton").SetActive(false);
            G(manager, "ImagenWinPlayer" + n).SetActive(false);
            G(manager, "ParticulasTanque" + Colour[n]).SetActive(false);
        }
        return manager;
    }

    /// <summary>The winner, at x 0, shoots the others (in a row along +x) three times each.</summary>
    static void Battle(int count, int winner, params int[] victims)
    {
        MainCamera();
        var tanks = new Dictionary<int, MonoBehaviour> { [winner] = Tank(winner, 0) };
        // Victims stand at x 4, 7, 10 in argument order, all on the winner's line of fire at y 0.
        for (var i = 0; i < victims.Length; i++) tanks[victims[i]] = Tank(victims[i], 4 + 3 * i);
        var lives = new Dictionary<int, MonoBehaviour>();
        foreach (var (n, tank) in tanks) lives[n] = Lives(tank, n);
        var manager = Manager(count, tanks);
        var players = new List<int>(tanks.Keys);
        // Sorting makes the colours get confirmed in player-number order.
        players.Sort();
        EngineHost.Frame();

        // Play shows once every colour is confirmed.
        foreach (var n in players)
        {
            Assert.False(G(manager, "Play").activeSelf);
            Call(manager, "Click" + Colour[n]);
            Assert.False(G(manager, Colour[n] + "Boton").activeSelf);
            EngineHost.Frame();
        }
        Assert.True(G(manager, "Play").activeSelf);

        // Play: the tanks come in, the countdown runs, then the fire buttons show and the pivots rotate.
        Call(manager, "ClickPlay");
        // One frame after ClickPlay, the countdown already reads "3" and the entrance sound is
        // playing.
        EngineHost.Frame();
        var countdown = Get<Text>(manager, "CuentaText");
        Assert.False(G(manager, "Play").activeSelf);
        Assert.True(countdown.enabled);
        Assert.Equal("3", countdown.text);
        Assert.True(Get<AudioSource>(manager, "SonidoEntradaTanques").isPlaying);
        foreach (var n in players)
        {
            Assert.True(tanks[n].GetComponent<Animator>().GetBool("entrada"));
            Assert.True(G(manager, "ParticulasTanque" + Colour[n]).activeSelf);
        }
        // The fire buttons are still hidden 2.4 s later; by 2.5 s the countdown is gone, the sound
        // has stopped and every button shows.
        Run(2.4f);
        Assert.False(G(manager, $"Player{winner}Boton").activeSelf);
        Run(0.1f);
        Assert.False(countdown.enabled);
        Assert.False(Get<AudioSource>(manager, "SonidoEntradaTanques").isPlaying);
        foreach (var n in players)
        {
            Assert.True(G(manager, $"Player{n}Boton").activeSelf);
            Assert.True(A(manager, "PivotePlayer" + n).GetBool("iniciorotacion"));
        }

        // No way back once the countdown is over.
        EngineHost.PressKey(KeyCode.Escape);
        // After the countdown, Escape loads nothing within 1.1 s: Loaded is still null.
        Run(1.1f);
        Assert.Null(Loaded);

        // Planes and clouds get their values as Cuenta runs down.
        Assert.Equal(0, A(manager, "AvionAbajo").GetInteger("DireccionAvionAbajo"));
        Run(54);
        foreach (var side in new[] { "Abajo", "Arriba", "Der", "Izq" })
            Assert.InRange(A(manager, "Avion" + side).GetInteger("DireccionAvion" + side), 1, 2);
        foreach (var cloud in new[] { "ArribaDer", "ArribaIzq", "AbajoDer", "AbajoIzq" })
            Assert.True(A(manager, "Nube" + cloud).GetBool("movimiento"));

        var shooter = tanks[winner];
        // The winner's reload gauge must be full before every shot.
        var gauge = Get<Image>(shooter, "CronoPlayer" + winner);
        var first = true;
        foreach (var v in victims)
        {
            var victim = tanks[v];
            for (var hit = 1; hit <= 3; hit++)
            {
                Assert.Equal(1f, gauge.fillAmount, 2);
                Call(shooter, "DisparoPlayer" + winner);
                if (first)
                {
                    // The shell leaves the spawn along -spawn.right; the gauge empties and a second press does nothing.
                    var shell = GameObject.FindGameObjectWithTag(Shell[winner]);
                    var spawn = Get<Transform>(shooter, "spawn");
                    // The shell appears exactly at the spawn, moving at −10 times spawn.right,
                    // which is (10, 0) here.
                    Assert.True(shell.transform.position == spawn.position);
                    Assert.True(shell.GetComponent<Rigidbody2D>().velocity == (Vector2)(spawn.right * -10));
                    Assert.True(Get<AudioSource>(shooter, "SonidoDisparo").isPlaying);
                    EngineHost.Frame();
                    // A frame after the shot the gauge is empty, and pressing fire again leaves
                    // only the one shell.
                    Assert.Equal(0f, gauge.fillAmount);
                    Call(shooter, "DisparoPlayer" + winner);
                    Assert.Equal(1, Count(Shell[winner]));
                    first = false;
                }
                // Waits up to 70 frames for the victim's life to fall to 3 − hit; the next
                // assertion fails if it did not.
                for (var i = 0; i < 70 && Get<int>(victim, "vidaPlayer" + v) > 3 - hit; i++) EngineHost.Frame();

                // A shell of another colour takes one life and is gone; its own tank let it pass.
                Assert.Equal(3 - hit, Get<int>(victim, "vidaPlayer" + v));
                // The shell is gone after the hit, and the shooter's own life is untouched.
                Assert.Equal(0, Count(Shell[winner]));
                Assert.Equal(3, Get<int>(shooter, "vidaPlayer" + winner));
                if (hit < 3)
                {
                    // PlayedState is the last state played on the victim's bubble Animator.
                    Assert.Equal("BocadilloAparecer", A(victim, "BocadilloTanque" + Colour[v]).PlayedState);
                    Assert.Equal(1, Count("Explosion"));
                    Assert.True(Get<AudioSource>(victim, "SonidoExplosionBalaTanque").isPlaying);
                    // After hit 1 only the 2Vidas image shows; after hit 2 only the 1Vida image
                    // shows.
                    Assert.Equal(hit == 1, G(lives[v], $"Tanque{Colour[v]}2Vidas").activeSelf);
                    Assert.Equal(hit == 2, G(lives[v], $"Tanque{Colour[v]}1Vida").activeSelf);
                }
                else
                {
                    // The third hit: death effect and sound, the tank explodes and leaves the game.
                    Assert.True(G(victim, "MuertePlayer" + v).activeSelf);
                    Assert.True(Get<AudioSource>(victim, "SonidoDestruccion").isPlaying);
                    Assert.False(victim.gameObject.activeSelf);
                    Assert.Equal(1, Count("ExplosionGrande"));
                }
                // The 1.2 s pause refills the gauge before the next shot.
                Run(1.2f);
                // PanelWin's WinPlayer is set only after the third hit on the last victim
                // (victims[^1]).
                Assert.Equal(v == victims[^1] && hit == 3, A(manager, "PanelWin").GetBool("WinPlayer"));
            }
        }

        // The last tank standing wins.
        Assert.True(G(manager, "ImagenWinPlayer" + winner).activeSelf);
        Assert.True(Get<GameObject>(manager, "SonidoGanador").GetComponent<SonidoGanadorTank>().SonidoGanador.isPlaying);
        Assert.False(Get<AudioSource>(manager, "SonidoFondo").isPlaying);
        foreach (var n in players) Assert.False(G(manager, $"Player{n}Boton").activeSelf);
        foreach (var v in victims) Assert.False(G(manager, "ImagenWinPlayer" + v).activeSelf);
        // Once the round is won, Escape loads this count's game-selection scene.
        EngineHost.PressKey(KeyCode.Escape);
        Run(1.1f);
        Assert.Equal($"SelectGame{count}Players", Loaded);
    }

    /// <summary>
    /// Arguments: the player count, the winning player, then the victims.
    /// </summary>
    [Fact]
    public void TwoPlayersGreenBeatsRed() => Battle(2, 2, 4);

    [Fact]
    public void ThreePlayersYellowBeatsBlueAndRed() => Battle(3, 3, 1, 4);

    [Fact]
    public void FourPlayersBlueBeatsGreenYellowAndRed() => Battle(4, 1, 2, 3, 4);

    [Fact]
    public void TutorialLoadsAndEscapeBeforeTheCountdown()
    {
        // Resets the engine for each count, then checks that the tutorial is shown once and stays
        // hidden in a new scene.
        foreach (var count in new[] { 2, 3, 4 })
        {
            EngineHost.Reset();
            var type = GameType($"ManagerGameTank{count}Players");
            var manager = Wire((MonoBehaviour)new GameObject("Manager").AddComponent(type));
            EngineHost.Frame();
            Assert.True(G(manager, "Tutorial").activeSelf);
            Call(manager, "ClickTutorial");
            Assert.False(G(manager, "Tutorial").activeSelf);

            EngineHost.NewScene();
            manager = Wire((MonoBehaviour)new GameObject("Manager").AddComponent(type));
            EngineHost.Frame();
            Assert.False(G(manager, "Tutorial").activeSelf);

            // Each button must load its scene only after the fade and set Fundido on PanelFundido.
            foreach (var (click, scene) in new[] { ("ClickRestart", $"TankWar{count}Players"), ("ClickSelectGame", $"SelectGame{count}Players"), ("ClickSelectPlayers", "SelectPlayersScene") })
            {
                AfterFade(() => Call(manager, click), scene);
                Assert.True(Get<Animator>(manager, "PanelFundido").GetBool("Fundido"));
            }
            // Escape with no round started must load the game-selection scene after the fade and
            // record Handheld.Vibrate.
            EngineHost.PressKey(KeyCode.Escape);
            Run(1.05f);
            Assert.Equal($"SelectGame{count}Players", Loaded);
            Assert.Contains("Handheld.Vibrate", EngineHost.Calls);
        }
    }

    [Fact]
    public void ShellsOfTwoColoursCancelWithOneExplosionThatGoesAfterwards()
    {
        // Every pair of colours, each at its own place, and last a pair of one colour, which passes.
        var pairs = new[] { (1, 2), (1, 3), (1, 4), (2, 3), (2, 4), (3, 4), (1, 1) };
        var shells = new List<(Rigidbody2D, Rigidbody2D)>();
        for (var i = 0; i < pairs.Length; i++)
        {
            var at = new Vector3(10 * i, 0, 0);
            shells.Add((Object.Instantiate(ShellPrefab(pairs[i].Item1), at, Quaternion.identity),
                Object.Instantiate(ShellPrefab(pairs[i].Item2), at, Quaternion.identity)));
        }
        EngineHost.Frame();
        // In one frame every mixed pair is destroyed; pairs with red rely on the other shell's
        // script, since red has none. The same-colour pair at the end survives.
        for (var i = 0; i < 6; i++) Assert.True(shells[i].Item1 == null && shells[i].Item2 == null);
        Assert.True(shells[6].Item1 != null && shells[6].Item2 != null);
        // Each mixed pair leaves one ExplosionBalas, not one per shell, and all six go between
        // 0.35 and 0.45 s.
        Assert.Equal(6, Count("ExplosionBalas"));
        Run(0.35f);
        Assert.Equal(6, Count("ExplosionBalas"));
        Run(0.1f);
        Assert.Equal(0, Count("ExplosionBalas"));
    }

    [Fact]
    public void InstanciarBalasFiresEachPlayerOnItsOwnReloadAndDestruirBalasClearsTheShells()
    {
        var edge = Wire(new GameObject("Borde").AddComponent<DestruirBalas>());
        edge.gameObject.AddComponent<BoxCollider2D>();
        // The clearing edge is at (2, −3), straight below the spawn at (2, 3).
        edge.transform.position = new Vector3(2, -3, 0);
        var gun = new GameObject("InstanciarBalas").AddComponent<InstanciarBalas>();
        var bala = EngineHost.Prefab("Bala");
        bala.tag = "Bala";
        bala.AddComponent<CircleCollider2D>().radius = 0.1f;
        gun.bala = bala.AddComponent<Rigidbody2D>();
        Wire(gun);
        gun.spawn.position = new Vector3(2, 3, 0);
        // Turned 90°, the spawn's −right is (0, −1), so shells leave downward at speed 4.
        gun.spawn.rotation = Quaternion.Euler(0, 0, 90);
        EngineHost.Frame();

        gun.DisparoPlayer1();
        var shell = GameObject.FindGameObjectWithTag("Bala");
        Assert.True(shell.transform.position == gun.spawn.position);
        Assert.True(shell.GetComponent<Rigidbody2D>().velocity == new Vector2(0, -4));
        // The second press for player 1 adds nothing because that player is still reloading;
        // players 2, 3 and 4 each add a shell, making four.
        gun.DisparoPlayer1();
        gun.DisparoPlayer2();
        gun.DisparoPlayer3();
        gun.DisparoPlayer4();
        Assert.Equal(4, Count("Bala"));
        // About 5.5 units of fall at 4 per second means the shells reach the edge between 1.3 and
        // 1.4 s.
        Run(1.3f);
        Assert.Equal(4, Count("Bala"));
        Run(0.1f);
        Assert.Equal(0, Count("Bala"));
        // 2.9 s after its first shot player 1 still cannot fire; at 3.05 s it can, so its reload
        // lasts between those two times.
        Run(1.5f);
        gun.DisparoPlayer1();
        Assert.Equal(0, Count("Bala"));
        Run(0.15f);
        gun.DisparoPlayer1();
        Assert.Equal(1, Count("Bala"));
    }
}
