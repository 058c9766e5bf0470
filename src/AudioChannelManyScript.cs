using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wraps one AudioSource that plays a randomly chosen clip from a list, with a random volume and
/// pitch each time.
/// </summary>
public class AudioChannelManyScript : MonoBehaviour
{
    [HideInInspector]
    public AudioSource sound;

    public AudioClip clip;
    public Slider slider;
    public List<AudioClip> clips;

    private const float MIN_VOLUME_SCALE = 0.5f, MAX_VOLUME_SCALE = 1f;
    private const float   MIN_PITCH = 0.8f,        MAX_PITCH = 1.2f;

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
        sound.pitch = Random.Range(MIN_PITCH, MAX_PITCH);
        // Throws if the list is empty, since Random.Range(0, 0) gives index 0.
        clip = clips[Random.Range(0, clips.Count)];
        // A playing shot follows the source volume, so the random scale is given to this shot only.
        sound.PlayOneShot(clip, Random.Range(MIN_VOLUME_SCALE, MAX_VOLUME_SCALE));
    }
}
