using UnityEngine;

/// <summary>
/// Plays the background music and the effects. It sits on the soundSource prefab that the menu
/// makes once per run, and survives scene loads.
/// </summary>
public class SoundsHandler : MonoBehaviour
{

    public static SoundsHandler Instance;

    // One clip for each eBGSoundSource and each eEffectSoundSource, in their order.
    public AudioClip[] BGClips;
    public AudioClip[] EffectClips;

    AudioSource mBGSource, mEffectSource;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        mBGSource = gameObject.AddComponent<AudioSource>();
        mEffectSource = gameObject.AddComponent<AudioSource>();
    }

    public void OnChangeBGSound(eBGSoundSource _source)
    {
        mBGSource.clip = BGClips[(int)_source];
        mBGSource.Play();
    }

    public void OnPlayEffect(eEffectSoundSource _source)
    {
        mEffectSource.PlayOneShot(EffectClips[(int)_source]);
    }

    /// <summary>
    /// Flips the sound status between 1 (on) and 0 (off); the listener's volume follows it.
    /// </summary>
    public void ChangeSoundState()
    {
        StaticVariables.iSoundStatus = StaticVariables.iSoundStatus == 1 ? 0 : 1;
        AudioListener.volume = StaticVariables.iSoundStatus;
    }
}
