using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays each clip on a new GameObject named "Audio: " + name. Looping clips (music) stay listed in
/// m_ptrSounds until StopSound; a one-shot clip's object is destroyed once it has finished.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager SharedInstance;
    public List<GameObject> m_ptrSounds = new List<GameObject>();
    public float MusicVolume;

    void Awake()
    {
        SharedInstance = this;
    }

    public void PlayClip(string name, float volume, bool loop = false)
    {
        GameObject obj = new GameObject("Audio: " + name);
        AudioSource source = obj.AddComponent<AudioSource>();
        source.clip = Resources.Load<AudioClip>(name);
        source.volume = volume;
        source.loop = loop;
        source.Play();
        if (loop)
        {
            m_ptrSounds.Add(obj);
        }
        else
        {
            Destroy(obj, source.clip.length);
        }
    }

    public void StopSound(string name)
    {
        for (int i = m_ptrSounds.Count - 1; i > -1; i--)
        {
            if (m_ptrSounds[i].name == "Audio: " + name)
            {
                Destroy(m_ptrSounds[i]);
                m_ptrSounds.RemoveAt(i);
            }
        }
    }
}
