// Stand-in for UnityEngine (Unity's engine API): Time, Screen, Application, Debug, Input, KeyCode
// and the attributes scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Advanced by Engine.Tick.
    public static class Time
    {
        internal static double timeD;
        public static float time => (float)timeD;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            timeD += deltaTime;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1280 by 720 here, whereas Unity reports the real window or display size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    // Quit and LoadLevel are only recorded; the host hears of each load (levelLoaded) to make that level's scene.
    public static class Application
    {
        public static bool quitRequested;
        public static event Action<string> levelLoaded;
        public static string loadedLevelName { get; private set; } = "";

        public static void Quit() => quitRequested = true;

        /// <summary>
        /// Returns once the levelLoaded handlers have run, whereas Unity swaps the scene later, at
        /// the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            levelLoaded?.Invoke(name);
        }
    }

    // To standard error.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Log("Warning: " + message);
        public static void LogError(object message) => Log("Error: " + message);
        internal static void LogException(Exception e) => Log("Exception: " + e);
    }

    /// <summary>
    /// Only these five keys exist here; Unity's KeyCode has the full keyboard, mouse and joystick
    /// set, with the same numbers for these.
    /// </summary>
    public enum KeyCode
    {
        Alpha1 = 49, Alpha2, Alpha3, Alpha4, Mouse0 = 323
    }

    // What the host pressed before a Tick is down during it.
    public static class Input
    {
        static HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        internal static void Press(KeyCode key) => pending.Add(key);

        internal static void BeginFrame()
        {
            down = pending;
            pending = new HashSet<KeyCode>();
        }

        internal static void EndFrame() => down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
