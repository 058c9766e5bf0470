// A plain stand-in for the Unity engine: only the members that the scripts and the example call.
// There is no sound device: AudioSource prints what it would play.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class HideInInspector : Attribute
    {
    }

    public class GameObject
    {
        public string name;

        readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unity's SendMessage passes at most one argument and by default logs an error when
        /// nothing receives it; this stub passes any number, matches the method by their runtime
        /// types and skips silently.
        /// </summary>
        public void SendMessage(string methodName, params object[] args)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                script.GetType().GetMethod(methodName, flags, Type.GetTypeArray(args))?.Invoke(script, args);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;

        public void Play()
        {
            Print("play " + clip.name);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Print("one shot " + clip.name, volumeScale);
        }

        public void Stop()
        {
            Console.WriteLine(gameObject.name + ": stop");
        }

        void Print(string what, float volumeScale = 1f)
        {
            Console.WriteLine(
                FormattableString.Invariant($"{gameObject.name}: {what} at volume {volume * volumeScale:0.00}, pitch {pitch:0.00}"));
        }
    }

    public static class Random
    {
        static readonly System.Random random = new();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Unlike Unity's platform storage, this stub keeps prefs as "key value" lines in a text
        /// file in the working directory.
        /// </summary>
        const string FILE = "PlayerPrefs.txt";

        static Dictionary<string, float> Load()
        {
            return File.Exists(FILE)
                ? File.ReadLines(FILE).Select(l => l.Split(' '))
                    .ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
                : new Dictionary<string, float>();
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Load().TryGetValue(key, out float value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Dictionary<string, float> prefs = Load();
            prefs[key] = value;
            File.WriteAllLines(FILE, prefs.Select(p => p.Key + " " + p.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider
    {
        public float value;
    }
}
