using SynoRel.concurrent;
using UnityEngine;

/// <summary>
/// Plays the game's sounds and its music loop at the volumes the player set. There is no sound
/// device here: what plays is logged with its volume.
/// </summary>
public class AudioController
{
    private static AudioController _instance;

    private readonly FMODSoundBoard soundBoard = new FMODSoundBoard();
    private float sfxVolume;
    private float musicVolume;

    public static AudioController instance
    {
        get { return _instance ?? (_instance = new AudioController()); }
    }

    /// <summary>
    /// Reads the volumes and starts the regular loop.
    /// </summary>
    public void Initialize()
    {
        sfxVolume = PlayerPrefsWrapper.GetSFXVolume();
        musicVolume = PlayerPrefsWrapper.GetMusicVolume();
        PlayRegular();
    }

    public void PlaySound(Function<FMODSoundBoard, string> sound)
    {
        Debug.LogFormat("Sound: {0} at volume {1}", sound(soundBoard), sfxVolume);
    }

    public void PlayRolling()
    {
        PlayLoop(soundBoard.rollingLoop);
    }

    public void PlayRegular()
    {
        PlayLoop(soundBoard.regularLoop);
    }

    private void PlayLoop(string loop)
    {
        Debug.LogFormat("Music: {0} at volume {1}", loop, musicVolume);
    }
}
