/*
 * Wraps one AudioSource as a sound channel. It offers one-shot plays with a random or given pitch,
 * plain play and stop of the assigned clip, and a repeat mode. Once SetRepeatBPM and StartRepeat
 * are called, the repeat mode fires the clip on a beat counted in fixed steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioChannelScript : MonoBehaviour
{
    [HideInInspector]
    public AudioSource sound;

    public AudioClip clip;
    public Slider slider;
    public float minPitch = 1f, maxPitch = 1f;

    bool repeat;
    float BPM;
    int nFrames;
    int frame;
   
    void Awake()
    {
        sound = GetComponent<AudioSource>();
        sound.clip = clip;
    }

    public void OnValueChanged(float value)
    {
        sound.volume = value;
    }

    public void Play()
    {
        sound.pitch = Random.Range(minPitch, maxPitch);
        sound.PlayOneShot(clip);
        repeat = false;
    }

    public void Play(float Volume, float Pitch)
    {
        // Volume is set on the source itself, so it stays in effect for every later play on this
        // channel.
        sound.volume = Volume;
        sound.pitch = Pitch;
        sound.PlayOneShot(clip);
        repeat = false;
    }

    public void PlayLooped()
    {
        sound.pitch = Random.Range(minPitch, maxPitch);
        sound.Play();
        repeat = false;
    }

    public void Stop()
    {
        sound.Stop();
    }

    public void SetRepeatBPM(float bpm)
    {
        BPM = bpm;
        // 3000 fixed steps make one minute at Unity's default 0.02 s step, so 120 BPM gives 25
        // steps between shots.
        nFrames = (int)(3000 / BPM);
    }

    public void StartRepeat()
    {
        // The counter restarts, so the first repeated shot comes nFrames steps later, not at once.
        repeat = true;
        frame = 0;
    }

    public void StopRepeat()
    {
        repeat = false;
    }

    void FixedUpdate()
    {
        if (repeat)
        {
            frame++;
            if (frame >= nFrames)
            {
                frame = 0;
                sound.PlayOneShot(clip);
            }
        }
    }
}
