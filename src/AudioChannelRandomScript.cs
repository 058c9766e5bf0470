using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wraps one AudioSource that, once started, plays its clip again after each random pause.
/// </summary>
public class AudioChannelRandomScript : MonoBehaviour
{
    [HideInInspector]
    public AudioSource sound;

    public AudioClip clip;
    public Slider slider;
    public float minDelay = 5f, maxDelay = 15f;

    bool playing;
    int framesLeft;

    void Awake()
    {
        sound = GetComponent<AudioSource>();
        sound.clip = clip;
    }

    public void OnValueChanged(float value)
    {
        sound.volume = value;
    }

    public void StartPlaying()
    {
        playing = true;
        PlayNext();
    }

    public void StopPlaying()
    {
        playing = false;
        sound.Stop();
    }

    void PlayNext()
    {
        sound.Play();
        // The pause is counted in fixed steps, 50 a second.
        framesLeft = (int)(Random.Range(minDelay, maxDelay) * 50);
    }

    void FixedUpdate()
    {
        if (playing && --framesLeft <= 0)
        {
            PlayNext();
        }
    }
}
