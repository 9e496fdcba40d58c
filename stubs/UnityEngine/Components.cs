// Stand-in for the Unity engine: components with no engine or device behind them keep what they were told; UI, scenes, audio.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>The state last played (host-side: the engine has no plain getter for it).</summary>
        public string PlayedState { get; private set; }

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out var v) ? v : 0;
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => PlayedState = stateName;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class LineRenderer : Component
    {
        private Vector3[] positions = new Vector3[0];

        public int positionCount => positions.Length;

        public void SetVertexCount(int count) => System.Array.Resize(ref positions, count);
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        private float fill = 1f;

        /// <summary>Kept between 0 and 1, as in the engine.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Unused by the scripts; here so that their "using UnityEngine.Audio;" resolves.</summary>
    public class AudioMixer : Object
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    /// <summary>Loading records the scene as the active one; no scene is built.</summary>
    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Load(sceneName, -1);

        public static void LoadScene(int sceneBuildIndex) => Load(null, sceneBuildIndex);

        private static void Load(string name, int index)
        {
            active = new Scene { name = name, buildIndex = index };
            EngineHost.Calls.Add("LoadScene " + (name ?? index.ToString()));
        }
    }
}
