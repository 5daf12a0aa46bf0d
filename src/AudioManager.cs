/*
 * Plays sounds by numeric id. Each clip is loaded from Resources "Audio/<id>" the first time its
 * id plays and kept on its own AudioSource, and all those sources sit on one holder object that is
 * kept across level loads. StopAll stops every source made so far.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the clip Resources "Audio/&lt;id&gt;" on an AudioSource of its own per id.
/// </summary>
public class AudioManager
{
    public static AudioManager Instance = new AudioManager();

    private GameObject holder;
    private readonly Dictionary<int, AudioSource> sources = new Dictionary<int, AudioSource>();

    public void PlayAudio(int id)
    {
        AudioSource source;
        if (!sources.TryGetValue(id, out source))
        {
            if (holder == null)
            {
                holder = new GameObject("AudioManager");
                Object.DontDestroyOnLoad(holder);
            }
            source = holder.AddComponent<AudioSource>();
            source.clip = Resources.Load<AudioClip>("Audio/" + id);
            sources[id] = source;
        }
        // Stopping first makes a replay of the same id restart from the beginning, while different
        // ids can still sound together.
        source.Stop();
        source.Play();
    }

    public void StopAll()
    {
        foreach (AudioSource source in sources.Values)
        {
            source.Stop();
        }
    }
}
