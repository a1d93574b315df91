// Stand-in for the Unity engine's core services: Time, Debug, Input, Application, the inspector
// attributes, coroutine yield types and scene loading (SceneManager, AsyncOperation). Not the engine:
// Host.cs drives the clock, the keys and the loads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time
        {
            get { return (float)Host.now; }
        }

        public static float deltaTime
        {
            get { return Host.inFixedStep ? Host.FixedStep : Host.FrameTime; }
        }

        /// <summary>
        /// Only stored: time and deltaTime ignore it here, while in Unity both scale with it.
        /// </summary>
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum KeyCode
    {
        None,
        Escape,
        Space,
        Q,
        E
    }

    /// <summary>Answers what the host set for the current frame.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        internal static void Clear()
        {
            down.Clear();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            // Same as GetKeyDown here: true only in the frame of the press, while Unity's stays
            // true for as long as the key is held.
            return down.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            // Always 0 here, for any name; Unity reads the named axis.
            return 0f;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        IPhonePlayer,
        OSXPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            // Fixed here; Unity reports the actual platform.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>The engine's quit sequence: PlayerPrefs are written, then the program ends.</summary>
        public static void Quit()
        {
            Host.Quit();
            Environment.Exit(0);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
    }

    /// <summary>A scene load: progress rises to 0.9 over a few frames, then waits for allowSceneActivation.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        internal SceneManagement.LoadSceneMode mode;

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Host.LoadAsync(sceneBuildIndex, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            return Host.LoadAsync(sceneBuildIndex, mode);
        }

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            return Host.UnloadAsync(sceneBuildIndex);
        }
    }
}
