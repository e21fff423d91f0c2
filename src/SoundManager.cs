using UnityEngine;

/// <summary>
/// Plays music and sounds on two AudioSources that outlive scene changes. Their volumes are the music
/// and sound values kept in PlayerPrefs.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private AudioSource music;
	private AudioSource sound;
	
	private static SoundManager _instance = null;
	
	/// <summary>
	/// Created on first use and kept when scenes change.
	/// </summary>
	public static SoundManager getInstance()
	{
		if (_instance == null)
		{
			GameObject g = new GameObject("SoundManager");
			DontDestroyOnLoad(g);
			_instance = g.AddComponent<SoundManager>();
		}
		return _instance;
	}
	
	void Awake()
	{
		music = gameObject.AddComponent<AudioSource>();
		music.loop = true;
		music.volume = GetMusicValue();
		sound = gameObject.AddComponent<AudioSource>();
		sound.volume = GetSoundValue();
	}
	
	/// <summary>
	/// null stops the music; the clip already playing goes on without restarting.
	/// </summary>
	public void PlayMusic(AudioClip clip)
	{
		if (clip == null)
		{
			music.Stop();
		}
		else if (music.clip != clip || !music.isPlaying)
		{
			music.clip = clip;
			music.Play();
		}
	}
	
	public void PlaySound(AudioClip clip)
	{
		sound.PlayOneShot(clip, sound.volume);
	}
	
	public float GetMusicValue()
	{
		return PlayerPrefs.GetFloat("music_value", 1.0f);
	}
	
	public void SetMusicValue(float value)
	{
		PlayerPrefs.SetFloat("music_value", value);
		music.volume = value;
	}
	
	public float GetSoundValue()
	{
		return PlayerPrefs.GetFloat("sound_value", 1.0f);
	}
	
	public void SetSoundValue(float value)
	{
		PlayerPrefs.SetFloat("sound_value", value);
		sound.volume = value;
	}
}
