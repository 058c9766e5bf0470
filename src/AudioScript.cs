/*
 * Routes game events to named audio channels and keeps each channel's volume in PlayerPrefs. The
 * whale channel is started and stopped, drums, ship and grenade use PlayLooped and Stop, and death
 * and explosion play single shots. LoadSettings reads each stored volume with a 0.7 default, puts
 * it on the source and moves the channel's slider to match. SaveSettings writes the current source
 * volumes back under the same keys.
 */
using UnityEngine;
using UnityEngine.UI;


public class AudioScript : MonoBehaviour
{
    public AudioChannelRandomScript whaleChannel;
    public AudioChannelScript drumsChannel;
    public AudioChannelScript shipChannel;
    public AudioChannelScript grenadeChannel;
    public AudioChannelManyScript deathChannel;
    public AudioChannelScript explosionChannel;

    public void PlayWhale()
    {
        whaleChannel.StartPlaying();
    }

    public void StopWhale()
    {
        whaleChannel.StopPlaying();
    }

    public void PlayDrums()
    {
        drumsChannel.PlayLooped();
    }

    public void StopDrums()
    {
        drumsChannel.Stop();
    }

    public void PlayShip()
    {
        shipChannel.PlayLooped();
    }

    public void StopShip()
    {
        shipChannel.Stop();
    }

    public void PlayGrenade()
    {
        grenadeChannel.PlayLooped();
    }

    public void StopGrenade()
    {
        grenadeChannel.Stop();
    }

    public void PlayDeath()
    {
        // The death channel picks a clip at random from its list and gives it a random pitch and
        // shot volume.
        deathChannel.Play();
    }

    public void PlayExplosion()
    {
        explosionChannel.Play();
    }

    public void LoadSettings()
    {
        drumsChannel.sound.volume = PlayerPrefs.GetFloat("DrumsVolume", 0.7f);
        // Reads back the source volume so the slider shows the value just loaded. The channels
        // fill their sound field in Awake, so this must run after that.
        drumsChannel.slider.value = drumsChannel.sound.volume;
        whaleChannel.sound.volume = PlayerPrefs.GetFloat("WhaleVolume", 0.7f);
        whaleChannel.slider.value = whaleChannel.sound.volume;
        shipChannel.sound.volume = PlayerPrefs.GetFloat("ShipVolume", 0.7f);
        shipChannel.slider.value = shipChannel.sound.volume;
        // The grenade channel is stored under the OceanVolume key, which SaveSettings uses as
        // well.
        grenadeChannel.sound.volume = PlayerPrefs.GetFloat("OceanVolume", 0.7f);
        grenadeChannel.slider.value = grenadeChannel.sound.volume;
        deathChannel.sound.volume = PlayerPrefs.GetFloat("DeathVolume", 0.7f);
        deathChannel.slider.value = deathChannel.sound.volume;
        explosionChannel.sound.volume = PlayerPrefs.GetFloat("ExplosionVolume", 0.7f);
        explosionChannel.slider.value = explosionChannel.sound.volume;
    }

    public void SaveSettings()
    {
        PlayerPrefs.SetFloat("DrumsVolume", drumsChannel.sound.volume);
        PlayerPrefs.SetFloat("WhaleVolume", whaleChannel.sound.volume);
        PlayerPrefs.SetFloat("ShipVolume", shipChannel.sound.volume);
        PlayerPrefs.SetFloat("OceanVolume", grenadeChannel.sound.volume);
        PlayerPrefs.SetFloat("DeathVolume", deathChannel.sound.volume);
        PlayerPrefs.SetFloat("ExplosionVolume", explosionChannel.sound.volume);
    }
}
