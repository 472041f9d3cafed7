// A stand-in for the Unity engine, which can't be had here. It holds only the members that the
// game's scripts call and keeps their state for the player and the tests to read; it renders
// nothing and plays no sound. Two members are the stand-in's own: Time.Pass, which lets game time
// pass, and SceneManager.buildScene, through which the player builds each scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Time
    {
        // Pending Invoke calls of the current scene, in the order they were asked for.
        internal static readonly List<(double time, MonoBehaviour target, string methodName)> invokes =
            new List<(double time, MonoBehaviour target, string methodName)>();

        public static double timeAsDouble { get; private set; }

        /// <summary>
        /// Lets seconds of game time pass, running each Invoke that falls due in time order,
        /// including one that a due call asks for within the same stretch.
        /// </summary>
        public static void Pass(float seconds)
        {
            double end = timeAsDouble + seconds;
            while (true)
            {
                int next = -1;
                for (int i = 0; i < invokes.Count; i++)
                {
                    if (invokes[i].time <= end && (next < 0 || invokes[i].time < invokes[next].time))
                    {
                        next = i;
                    }
                }
                if (next < 0)
                {
                    break;
                }
                var call = invokes[next];
                invokes.RemoveAt(next);
                timeAsDouble = call.time;
                call.target.Call(call.methodName);
            }
            timeAsDouble = end;
        }
    }

    public class ScriptableObject
    {
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        // Calls this component's method of that name, private ones too, where it has one.
        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Time.invokes.Add((Time.timeAsDouble + time, this, methodName));
        }

        public void CancelInvoke(string methodName)
        {
            Time.invokes.RemoveAll(call => call.target == this && call.methodName == methodName);
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            SceneManagement.SceneManager.components.Add(component);
            return component;
        }
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The player's scene builder: it gets the name and creates that scene's objects.
        /// </summary>
        public static Action<string> buildScene;

        // The components of the current scene, in the order they were created.
        internal static readonly List<Component> components = new List<Component>();

        public static void LoadScene(string sceneName)
        {
            components.Clear();
            Time.invokes.Clear();
            buildScene(sceneName);
            foreach (Component component in components.ToArray())
            {
                component.Call("Start");
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Image : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }
}

namespace UnityEngine.Video
{
    public enum VideoAudioOutputMode { None, Direct }

    public class VideoPlayer : Component
    {
        public VideoAudioOutputMode audioOutputMode = VideoAudioOutputMode.Direct;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        public void Play()
        {
            isPlaying = true;
            isPaused = false;
        }

        public void Pause()
        {
            isPlaying = false;
            isPaused = true;
        }
    }
}
