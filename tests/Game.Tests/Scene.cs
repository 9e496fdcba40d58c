using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds what a scene would hold; each test starts from an empty engine.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Reset();
        Random.InitState(7);
    }

    /// <summary>A behaviour on its own GameObject, with every unset public object field wired as the scene would.</summary>
    protected static T Make<T>(string name = null) where T : MonoBehaviour =>
        Wire(new GameObject(name ?? typeof(T).Name).AddComponent<T>());

    /// <summary>
    /// Gives each public GameObject or component field that is still null an object of its own:
    /// a GameObject with an Animator, or a GameObject holding the component.
    /// </summary>
    protected static T Wire<T>(T behaviour) where T : MonoBehaviour
    {
        foreach (var field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var type = field.FieldType;
            if (type != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)) continue;
            if (field.GetValue(behaviour) is Object o && o != null) continue;
            var go = new GameObject(field.Name);
            field.SetValue(behaviour, type == typeof(GameObject) ? go.AddComponent<Animator>().gameObject
                : type == typeof(Transform) ? go.transform : (object)go.AddComponent(type));
        }
        return behaviour;
    }

    protected static Camera MainCamera()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        return camera;
    }

    protected static Touch TouchAt(Vector3 world, TouchPhase phase = TouchPhase.Began, int finger = 0) =>
        new Touch { fingerId = finger, position = Camera.main.WorldToScreenPoint(world), phase = phase };

    protected static string Loaded => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>Runs frames for the given seconds of game time.</summary>
    protected static void Run(float seconds) => EngineHost.Frame(1f / 60f, (int)System.Math.Round(seconds * 60));

    /// <summary>Clicks, then checks that the scene is loaded after the 1 s fade and not before.</summary>
    protected static void AfterFade(System.Action click, string scene)
    {
        click();
        Run(0.95f);
        Assert.NotEqual(scene, Loaded);
        Run(0.1f);
        Assert.Equal(scene, Loaded);
    }
}
