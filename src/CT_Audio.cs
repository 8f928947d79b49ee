using UnityEngine;

/// <summary>
/// Crash sounds of the race: one AudioSource per STATE_AUDIO_NAME member, made at Awake, with the
/// clip of the same index in audioClip. They play only when FileData.sounds is 1.
/// </summary>
public class CT_Audio : MonoBehaviour
{
    public AudioClip[] audioClip;
    public AudioSource[] audioSource;

    void Awake()
    {
        audioSource = new AudioSource[audioClip.Length];
        for (int i = 0; i < audioClip.Length; i++)
        {
            audioSource[i] = gameObject.AddComponent<AudioSource>();
            audioSource[i].clip = audioClip[i];
        }
    }

    public void playSound(STATE_AUDIO_NAME name)
    {
        if (FileData.sounds == 1)
        {
            audioSource[(int)name].Play();
        }
    }
}
