// The host's part, in short: builds each scene that the game loads, presses its buttons, runs its frames.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main()
    {
        // Fixed seed, so every UnityEngine.Random draw, a spawner's pick of prefab among them,
        // repeats from run to run.
        UnityEngine.Random.InitState(1);
        var title = Build<ManagerPlayScene>();
        EngineHost.Frame();
        title.ClickPlay();
        Follow();

        var select = Build<ManagerSelectPlayersScene>();
        EngineHost.Frame();
        select.Click2Players();
        Follow();

        var picker = Build<ManagerGames2Players>();
        EngineHost.Frame();
        picker.ClickTapTap();
        Follow();

        // Tap Tap for 2: the manager spawns shields above the screen; each player taps the shields of their colour.
        var game = Build<ManagerTapTap2Players>();
        // This is the tag the shield scripts search for in Start to find their manager.
        game.tag = "ManagerGameTag";
        // The spawner goes on this same object, so shields appear here, and the loop below probes
        // this point to tap each one as it appears.
        game.transform.position = new Vector3(0, 4);
        // The panels start hidden, so that after the game the one panel left active names the
        // winner.
        foreach (var panel in new[] { game.PanelWinPlayer1, game.PanelWinPlayer4, game.PanelWin1y4 }) panel.SetActive(false);
        var sound = game.SonidoGanador.AddComponent<SonidoWinner>();
        sound.SonidoGanador = game.SonidoGanador.AddComponent<AudioSource>();
        sound.enabled = false;
        var spawner = game.gameObject.AddComponent<InstantiateRandomPrefab2Players>();
        foreach (var shield in new[] { typeof(Player1Azul2Players), typeof(Player4Rojo2Players) })
        {
            var item = EngineHost.Prefab(shield.Name);
            item.AddComponent<BoxCollider2D>();
            // AddComponent(Type) returns a plain Component, so ExplosionHumo is set by reflection;
            // a shield type with no public field of that name makes GetField return null and
            // SetValue throw.
            shield.GetField("ExplosionHumo").SetValue(item.AddComponent(shield), EngineHost.Prefab("Humo"));
            item.AddComponent<MovimientoAbajo2Players>();
            spawner.Prefabs.Add(item);
        }
        var bottom = new GameObject("DestruirPrefab") { tag = "DestruirPrefab" };
        bottom.transform.position = new Vector3(0, -7);
        bottom.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);
        var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);

        EngineHost.Frame();
        game.ClickAzul();
        game.ClickRojo();
        EngineHost.Frame();
        game.ClickPlay();
        while (!game.PanelWin.GetBool("EntradaPanelWin"))
        {
            // The probe is at the spawn point, far above the bar at y -7, so only a shield just
            // spawned is found.
            var item = Physics2D.OverlapPoint(game.transform.position);
            // Finger 0 taps blue shields and finger 1 red ones, at the screen point that
            // WorldToScreenPoint gives for the shield; with nothing at the spawn point the frame
            // runs with no touch.
            if (item != null)
                EngineHost.Touches(new Touch { fingerId = item.GetComponent<Player1Azul2Players>() != null ? 0 : 1,
                    position = camera.WorldToScreenPoint(item.transform.position), phase = TouchPhase.Began });
            EngineHost.Frame();
        }
        Console.WriteLine($"scores: blue {game.ScoreAzul}, red {game.ScoreRojo}");
        // Array.Find returns the first active panel, or null if none is active, which would make
        // .name throw.
        Console.WriteLine("winner panel: " + Array.Find(new[] { game.PanelWinPlayer1, game.PanelWinPlayer4, game.PanelWin1y4 }, p => p.activeSelf).name);
    }

    /// <summary>Runs frames until the game loads another scene, prints it, and leaves the old one.</summary>
    static void Follow()
    {
        // Only LoadScene calls logged from this index on count: with 5 already logged, the search
        // starts at index 5, so an earlier load is not taken for a new one.
        var before = EngineHost.Calls.Count;
        while (EngineHost.Calls.FindIndex(before, c => c.StartsWith("LoadScene")) < 0) EngineHost.Frame();
        Console.WriteLine("scene loaded: " + SceneManager.GetActiveScene().name);
        EngineHost.NewScene();
    }

    /// <summary>A manager on its own object, with each object field it uses given one, as the scene would.</summary>
    static T Build<T>() where T : MonoBehaviour
    {
        var manager = new GameObject(typeof(T).Name).AddComponent<T>();
        // Every public instance field typed as a Component gets a new object carrying that
        // component, and every GameObject field a new object with an Animator; other fields keep
        // their values.
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (typeof(Component).IsAssignableFrom(field.FieldType))
                field.SetValue(manager, new GameObject(field.Name).AddComponent(field.FieldType));
            else if (field.FieldType == typeof(GameObject))
                field.SetValue(manager, new GameObject(field.Name).AddComponent<Animator>().gameObject);
        return manager;
    }
}
