using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sound manager shared by the menus and the race: one AudioSource per sound, made at Awake, with
/// the clip of the same index in audioClip (one entry per STATE_AUDIO_NAME member).
/// </summary>
public class Audio : MonoBehaviour
{
	public enum STATE_AUDIO_NAME
	{
		GUI_BUTTON,
		GUI_UPGRADE,
		GUI_BACKGROUND,
		UI_BOMB,
		UI_PERSON_DIE,
		UI_HAPPY,
		UI_FAIL,
		MOTOR_BOOM_0,
		MOTOR_BOOM_1,
		MOTOR_BOOM_2,
		MOTOR_BOOM_3,
		MOTOR_BOOM_4
	}
	
	public AudioClip[] audioClip;
	public AudioSource[] audioSource;
	
	//the sources stopAllSound paused, for resume
	private List<AudioSource> pausedSource = new List<AudioSource>();
	
	void Awake()
	{
		audioSource = new AudioSource[audioClip.Length];
		for(int i = 0;i < audioClip.Length;i++)
		{
			audioSource[i] = gameObject.AddComponent<AudioSource>();
			audioSource[i].clip = audioClip[i];
		}
		audioSource[(int)STATE_AUDIO_NAME.GUI_BACKGROUND].loop = true;
	}
	
	/// <summary>
	/// The music plays only when FileData.music is 1, every other sound only when FileData.sounds
	/// is 1.
	/// </summary>
	public void playSound(STATE_AUDIO_NAME name)
	{
		int isOn = name == STATE_AUDIO_NAME.GUI_BACKGROUND ? FileData.music : FileData.sounds;
		if(isOn == 1)
		{
			audioSource[(int)name].Play();
		}
	}
	
	public void stopSound(STATE_AUDIO_NAME name)
	{
		audioSource[(int)name].Stop();
	}
	
	public void stopAllSound()
	{
		foreach(AudioSource source in audioSource)
		{
			if(source.isPlaying)
			{
				source.Pause();
				pausedSource.Add(source);
			}
		}
	}
	
	public void resume()
	{
		foreach(AudioSource source in pausedSource)
		{
			source.Play();
		}
		pausedSource.Clear();
	}
	
	/// <summary>
	/// The crash sound.
	/// </summary>
	public void fail()
	{
		playSound(STATE_AUDIO_NAME.UI_FAIL);
	}
	
	/// <summary>
	/// The engine sound of motor index.
	/// </summary>
	public void motorBoomChoice(int index)
	{
		playSound(STATE_AUDIO_NAME.MOTOR_BOOM_0 + index);
	}
}
