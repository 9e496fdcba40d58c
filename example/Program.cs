// The host's part, in short: builds each scene that the game loads, presses its buttons, runs its frames.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main()
    {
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
    }

    /// <summary>Runs frames until the game loads another scene, prints it, and leaves the old one.</summary>
    static void Follow()
    {
        var before = EngineHost.Calls.Count;
        while (EngineHost.Calls.FindIndex(before, c => c.StartsWith("LoadScene")) < 0) EngineHost.Frame();
        Console.WriteLine("scene loaded: " + SceneManager.GetActiveScene().name);
        EngineHost.NewScene();
    }

    /// <summary>A manager on its own object, with each object field it uses given one, as the scene would.</summary>
    static T Build<T>() where T : MonoBehaviour
    {
        var manager = new GameObject(typeof(T).Name).AddComponent<T>();
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (typeof(Component).IsAssignableFrom(field.FieldType))
                field.SetValue(manager, new GameObject(field.Name).AddComponent(field.FieldType));
        return manager;
    }
}
