// Stand-in for the Master Audio plug-in: prints what it plays and stops; the volumes are kept in PlayerPrefs.
using UnityEngine;

public static class MasterAudio
{
    /// <summary>
    /// Master Audio plays the named sound group; here PlaySound only writes a log line.
    /// </summary>
    public static void PlaySound(string sound) { Debug.Log("[MasterAudio] play sound " + sound + " at volume " + PersistentAudioSettings.MixerVolume); }
    public static void StartPlaylist(string playlist) { Debug.Log("[MasterAudio] start playlist " + playlist + " at volume " + PersistentAudioSettings.MusicVolume); }
    public static void StopAllPlaylists() { Debug.Log("[MasterAudio] stop all playlists"); }
    public static void StopAllOfSound(string sound) { Debug.Log("[MasterAudio] stop all of sound " + sound); }
}

public static class PersistentAudioSettings
{
    public static float MixerVolume
    {
        get { return PlayerPrefs.GetFloat("MixerVolume", 1); }
        set { PlayerPrefs.SetFloat("MixerVolume", value); }
    }

    public static float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MusicVolume", 1); }
        set { PlayerPrefs.SetFloat("MusicVolume", value); }
    }
}
