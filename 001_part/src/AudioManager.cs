using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds by id: the clip Resources "Audio/&lt;id&gt;" through an AudioSource of its
/// own on a hidden object, so sounds of different ids play together; StopAll stops them all.
/// </summary>
public class AudioManager
{
    private static AudioManager mInstance;
    private GameObject holder;
    private readonly Dictionary<int, AudioSource> sources = new Dictionary<int, AudioSource>();

    public static AudioManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new AudioManager();
            }
            return mInstance;
        }
    }

    public void PlayAudio(int id)
    {
        AudioSource source;
        if (!sources.TryGetValue(id, out source) || source == null)
        {
            AudioClip clip = Resources.Load<AudioClip>("Audio/" + id);
            if (clip == null)
            {
                ToolLog.LogError(LogUser.All, "no audio clip ", id);
                return;
            }
            source = Holder().AddComponent<AudioSource>();
            source.clip = clip;
            sources[id] = source;
        }
        source.Stop();
        source.Play();
    }

    public void StopAll()
    {
        foreach (AudioSource source in sources.Values)
        {
            if (source != null)
            {
                source.Stop();
            }
        }
    }

    private GameObject Holder()
    {
        if (holder == null)
        {
            holder = new GameObject("AudioManager");
            Object.DontDestroyOnLoad(holder);
        }
        return holder;
    }
}
