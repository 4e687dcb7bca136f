/*
 * Plays looping music and one-shot effects whose clips come from the sounds bundle by the enum
 * value's name, and checks the saved sound setting before each play. The first use of Instance
 * makes a new GameObject holding this component.
 */
using UnityEngine;

/// <summary>
/// The background music and the sound effects, from the sounds bundle. Nothing plays while sound is off.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager m_Instance = null;
    public static SoundManager Instance
    {
        get
        {
            if (null == m_Instance)
            {
                m_Instance = new GameObject("SoundManager").AddComponent<SoundManager>();
            }

            return m_Instance;
        }
    }

    public AudioSource m_BGMSource;
    public AudioSource m_EffectSource;

    AudioClip LoadClip(SoundName Name)
    {
        return AssetBundleManager.Instance.LoadAsset<AudioClip>(AssetBundleNames.sounds, Name.ToString());
    }

    public void PlayEffect(SoundName Name)
    {
        if (GameDataManager.IsOpenSound)
        {
            m_EffectSource.PlayOneShot(LoadClip(Name));
        }
    }

    public void PlayBGM(SoundName Name)
    {
        // The clip and loop flag are set even while sound is off, so a later call to the
        // parameterless PlayBGM, for example once sound is turned back on, starts this track.
        m_BGMSource.clip = LoadClip(Name);
        m_BGMSource.loop = true;
        PlayBGM();
    }

    public void PlayBGM()
    {
        if (GameDataManager.IsOpenSound)
        {
            m_BGMSource.Play();
        }
    }

    public void PauseBGM()
    {
        m_BGMSource.Pause();
    }
}
