/*
 * Builds a scene of named GameObjects: an Audio object holding AudioScript, plus one object per
 * channel, each carrying an AudioSource and a channel script wired into AudioScript. Only after
 * every field is set does it send Awake to all objects, so each channel's Awake sees its clip and
 * slider. It then reads stdin line by line. A line "step N" sends FixedUpdate to every object N
 * times; "Object Method a b" sends Method to that object with the floats a and b; anything else
 * prints an error line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Does the engine's part: the scene, Awake, fixed steps, buttons and sliders.
public class Program
{
    static Dictionary<string, GameObject> scene;

    public static void Main()
    {
        // Main starts a new dictionary, so each call, including each test run, begins with a fresh
        // scene.
        scene = new Dictionary<string, GameObject>();
        AudioScript audio = new GameObject("Audio").AddComponent<AudioScript>();
        scene["Audio"] = audio.gameObject;
        audio.whaleChannel = Channel<AudioChannelRandomScript>("Whale");
        audio.whaleChannel.minDelay = 2f;
        audio.whaleChannel.maxDelay = 4f;
        audio.drumsChannel = Channel<AudioChannelScript>("Drums");
        audio.shipChannel = Channel<AudioChannelScript>("Ship");
        audio.grenadeChannel = Channel<AudioChannelScript>("Grenade");
        audio.explosionChannel = Channel<AudioChannelScript>("Explosion");
        audio.explosionChannel.minPitch = 0.9f;
        audio.explosionChannel.maxPitch = 1.1f;
        audio.deathChannel = Channel<AudioChannelManyScript>("Death");
        audio.deathChannel.clips =
            new[] { "death1", "death2", "death3" }.Select(name => new AudioClip { name = name }).ToList();
        SendToAll("Awake");

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            if (words[0] == "step")
            {
                // A count of zero or below sends no FixedUpdate at all.
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    SendToAll("FixedUpdate");
                }
            }
            else if (words.Length > 1 && scene.ContainsKey(words[0]))
            {
                // Words after the method name become floats in invariant culture, so "Drums Play
                // 0.5 1.5" sends Play(0.5f, 1.5f).
                object[] args = words.Skip(2).Select(w => (object)float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                scene[words[0]].SendMessage(words[1], args);
            }
            else
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
    }

    /// <summary>
    /// Registers the object under its own name, so commands can address it; for "Whale" the clip is
    /// named "whale".
    /// </summary>
    static T Channel<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject gameObject = new GameObject(name);
        scene[name] = gameObject;
        // This AudioSource is what the channel script fetches with GetComponent.
        gameObject.AddComponent<AudioSource>();
        // The channel scripts share no base type.
        dynamic script = gameObject.AddComponent<T>();
        script.clip = new AudioClip { name = name.ToLower() };
        script.slider = new Slider();
        return script;
    }

    static void SendToAll(string methodName)
    {
        foreach (GameObject gameObject in scene.Values)
        {
            gameObject.SendMessage(methodName);
        }
    }
}
