/*
 * Drives Program.Main end to end by feeding commands through Console input and capturing its
 * output. The assertions then check the lines that the stub AudioSource prints. Each Run builds a
 * new scene, but PlayerPrefs.txt stays on disk from one run to the next.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AudioTests
{
    static string[] Run(string commands)
    {
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(commands));
        Console.SetOut(output);
        Program.Main();
        // Each printed line becomes one entry, and empty entries are dropped.
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    static float[] Levels(string line)
    {
        // Picks out the two-decimal numbers in a line: the volume first, then the pitch, as in "at
        // volume 0.50, pitch 1.50".
        return Regex.Matches(line, @"\d\.\d\d").Select(m => float.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();
    }

    // Nine one shots: the level (0 volume, 1 pitch) stays in bounds and varies.
    static void AssertVaries(string command, int level, float min, float max)
    {
        // All nine commands go into one run, so the scene is built once and the run yields nine
        // lines.
        string[] lines = Run(string.Concat(Enumerable.Repeat(command + "\n", 9)));
        Assert.All(lines, line => Assert.Contains(" one shot ", line));
        float[] values = lines.Select(line => Levels(line)[level]).ToArray();
        Assert.All(values, value => Assert.InRange(value, min, max));
        Assert.NotEqual(1, values.Distinct().Count());
    }

    [Fact]
    public void WhaleRepeatsAfterPausesUntilStopped()
    {
        // Pauses of 2 to 4 s are 100 to 199 steps: one more play within 199.
        string play = "Whale: play whale at volume 1.00, pitch 1.00";
        // The stop lands before a second pause can end, so the 500 later steps print nothing.
        Assert.Equal(new[] { play, play, "Whale: stop" }, Run("Audio PlayWhale\nstep 199\nAudio StopWhale\nstep 500"));
    }

    [Fact]
    public void LoopedChannelsPlayAndStopTheirOwnClip()
    {
        foreach (string name in new[] { "Drums", "Ship", "Grenade" })
        {
            Assert.Equal(new[] { $"{name}: play {name.ToLower()} at volume 1.00, pitch 1.00", name + ": stop" },
                Run($"Audio Play{name}\nAudio Stop{name}"));
        }
    }

    [Fact]
    public void DeathPlaysOneOfItsClipsAndKeepsItsLevel()
    {
        // A slider level of 0.2 times a one-shot scale between 0.5 and 1 gives a volume of 0.10 to
        // 0.20.
        Assert.Matches(@"^Death: one shot death[123] at volume 0\.[12]",
            Assert.Single(Run("Death OnValueChanged 0.2\nAudio PlayDeath")));
        // A scale left on the source would fall below 0.5.
        AssertVaries("Audio PlayDeath", 0, 0.5f, 1f);
        AssertVaries("Audio PlayDeath", 1, 0.8f, 1.2f);
    }

    [Fact]
    public void ExplosionPitchStaysWithinItsBounds()
    {
        AssertVaries("Audio PlayExplosion", 1, 0.9f, 1.1f);
    }

    [Fact]
    public void DirectPlayVolumeStaysForLaterPlays()
    {
        // Play with a volume of 0.5 and a pitch of 1.5 prints those values; the following
        // PlayDrums still prints volume 0.50, but its pitch is back to 1.00.
        Assert.Equal(new[] { 0.5f, 1.5f, 0.5f, 1f }, Run("Drums Play 0.5 1.5\nAudio PlayDrums").SelectMany(Levels));
    }

    /// <summary>
    /// After StopRepeat, and after each StartRepeat that is followed by Play or PlayLooped, the
    /// next 12 steps must add no lines for the total to reach 6.
    /// </summary>
    [Fact]
    public void BeatRepeatPlaysEveryIntervalUntilStoppedOrPlayed()
    {
        // 600 BPM is a shot every 5 steps: 4 in 20, then one for each play.
        Assert.Equal(6, Run("Drums SetRepeatBPM 600\nDrums StartRepeat\nstep 20\nDrums StopRepeat\nstep 12\n"
            + "Drums StartRepeat\nDrums Play\nstep 12\nDrums StartRepeat\nDrums PlayLooped\nstep 12").Length);
    }

    [Fact]
    public void SlidersSetTheNextPlayVolume()
    {
        // Each slider sets only its own channel, and the pitch stays at 1.00.
        Assert.Equal(new[] { 0.4f, 1f, 0.3f, 1f },
            Run("Drums OnValueChanged 0.4\nAudio PlayDrums\nWhale OnValueChanged 0.3\nAudio PlayWhale").SelectMany(Levels));
    }

    [Fact]
    public void SettingsLoadDefaultsAndBringBackSavedLevels()
    {
        // Deleting the file makes LoadSettings fall back to defaults, which are expected to be
        // 0.7.
        File.Delete("PlayerPrefs.txt");
        Run("Audio LoadSettings\nGrenade OnValueChanged 0.2\nAudio SaveSettings");
        // The Grenade slider's 0.2 is expected under the OceanVolume key.
        Assert.Equal(new[] { 0.7f, 0.7f, 0.7f, 0.2f, 0.7f, 0.7f },
            new[] { "Drums", "Whale", "Ship", "Ocean", "Death", "Explosion" }.Select(name => PlayerPrefs.GetFloat(name + "Volume", 0f)));
        // The second run loads the saved file into a new scene, so the grenade plays at 0.20.
        Assert.Equal(0.2f, Levels(Run("Audio LoadSettings\nAudio PlayGrenade")[0])[0]);
    }
}
