/*
 * Plays looping background music on the main camera and sound effects on any GameObject. A lazily
 * built singleton loads every clip listed in the audio database and reads the saved volumes. Clips
 * are cached by name. The path-based methods use the path itself as the name. Effect sources can
 * be recorded per GameObject, so that stop, play and volume changes reach them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager
{

	private static AudioManager m_AudioManager = null;

	/// <summary>
	/// The first access finds the camera, loads every database clip and applies the saved volumes,
	/// in that order. Camera.main must exist at that moment or FindCamera throws.
	/// </summary>
	public static AudioManager Instance
	{
		get
		{
			if (m_AudioManager == null)
			{
				m_AudioManager = new AudioManager();
				FindCamera();
				LoadAllMusic();
				InitVolume();
			}
			return m_AudioManager;
		}
	}

	public static void FindCamera()
	{
		// Keeps the camera object because the music AudioSource is added to it.
		m_camera = Camera.main.transform.gameObject;
	}
	#region 背景音乐处理

	static AudioSource m_audioMusic;
	static GameObject m_camera;
	/// <summary>
	/// Volumes are whole numbers read from PlayerPrefs and assigned straight to AudioSource.volume,
	/// so 1 means full volume and 0 means silence.
	/// </summary>
	static int m_musicvolume;
	static int m_soundvolume;
	/// <summary>
	/// Holds only sources added with saving enabled or by the unconditional PlayEffects methods.
	/// Other sources are not reached by StopEffect, PlayEffect or SetEffectVolume.
	/// </summary>
	static Dictionary<GameObject, AudioSource> m_AudioList = new Dictionary<GameObject, AudioSource>();
	static Dictionary<string, AudioClip> m_ClipList = new Dictionary<string, AudioClip>();

	public static void LoadAllMusic()
	{
		// Each database row is cached under its AudioName, which the name-only lookups need in
		// order to find it.
		List<DB_Audio> m_list = DatabaseManager.Instance.GetAudio();

		foreach (DB_Audio msg in m_list)
		{
			LoadMusicByPath(msg.Path, msg.AudioName);
		}
	}

	/// <summary>
	/// Looks up the cache only and never loads. A name that was not preloaded gives null.
	/// </summary>
	public static AudioClip LoadMusicByPath(string name)
	{
		if (m_ClipList.ContainsKey(name))
		{
			return m_ClipList[name];
		}

		return null;
	}

	public static AudioClip LoadMusicByPath(string path, string name)
	{
		// The name is checked before the path is loaded, so a second call with the same name and a
		// different path returns the first clip.
		if (m_ClipList.ContainsKey(name))
		{
			return m_ClipList[name];
		}
		AudioClip _clip = AssetManager.InstantiateObject(path) as AudioClip;
		m_ClipList.Add(name, _clip);
		return _clip;
	}

	/// <summary>
	/// The camera is found again if it was destroyed, for example by a scene change. The music
	/// source is created once and then reused.
	/// </summary>
	public void PlayMusic(string name)
	{
		if (!m_camera)
		{
			FindCamera();
		}
		if (!m_audioMusic)
		{
			m_audioMusic = m_camera.AddComponent<AudioSource>();
		}


		// Uses the name-only lookup, so the track must come from the database list loaded when the
		// singleton was built.
		m_audioMusic.clip = LoadMusicByPath(name);
		m_audioMusic.loop = true;
		m_audioMusic.volume = m_musicvolume;
		m_audioMusic.Play();

	}

	public void StopMusic()
	{
		if (m_audioMusic)
		{
			m_audioMusic.Stop();
		}

	}

	/// <summary>
	/// Pushes the stored music volume onto the live source. The source does not exist until the
	/// first PlayMusic, so nothing happens before that.
	/// </summary>
	public static void MusicVolume()
	{
		if (m_audioMusic)
		{
			m_audioMusic.volume = m_musicvolume;
		}

	}

	public static void InitVolume()
	{
		// GetInt returns 0 for a missing key, so with no saved settings both music and effects
		// start silent.
		m_musicvolume = PlayerPrefs.GetInt("Music");
		m_soundvolume = PlayerPrefs.GetInt("Sound");
		MusicVolume();
		SetEffectVolume();
	}

	#endregion 背景音乐处理

	#region 音效处理

	public static void StopEffect()
	{
		foreach (AudioSource source in m_AudioList.Values)
		{
			if (source)
			{
				source.Stop();
			}
		}
	}

	/// <summary>
	/// Restarts every recorded effect from the start of its clip, including one-shot clips that had
	/// already finished.
	/// </summary>
	public static void PlayEffect()
	{
		foreach (AudioSource source in m_AudioList.Values)
		{
			if (source)
			{
				source.Play();
			}
		}
	}


	/// <summary>
	/// Resumes the current track without changing its clip or volume.
	/// </summary>
	public static void PlayMusic()
	{
		if (m_audioMusic)
		{
			m_audioMusic.Play();
		}
	}

	public void PlayAll()
	{
		PlayMusic();
		PlayEffect();
	}

	public void StopAll()
	{
		StopMusic();
		StopEffect();
	}

	//播放声音资源
	public void PlayEffects(GameObject obj, string name)
	{
		// A GameObject is recorded on its first call, so later calls reuse one source and a new
		// clip cuts off the one still playing.
		if (!obj)
		{
			return;
		}
		AudioSource m_audioEffect;

		if (!m_AudioList.ContainsKey(obj))
		{
			m_audioEffect = obj.AddComponent<AudioSource>();
			m_AudioList.Add(obj, m_audioEffect);
		}
		else
		{
			m_audioEffect = m_AudioList[obj];
		}
		m_audioEffect.minDistance = 500;
		m_audioEffect.maxDistance = 1000;
		m_audioEffect.volume = m_soundvolume;
		m_audioEffect.clip = LoadMusicByPath(name);
		m_audioEffect.loop = false;
		m_audioEffect.Play();

	}


	public void PlayEffectsByPath(GameObject obj, string path, bool bSave)
	{
		if (!obj)
		{
			return;
		}
		AudioSource m_audioEffect;

		// With bSave true the source is created once and recorded. With bSave false a recorded
		// source is reused, but otherwise a new unrecorded source is added on every call.
		if (bSave)
		{
			if (!m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
				m_AudioList.Add(obj, m_audioEffect);
			}
			else
			{
				m_audioEffect = m_AudioList[obj];
			}
		}
		else
		{
			if (m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = m_AudioList[obj];
			}
			else
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
			}
		}




		m_audioEffect.minDistance = 100;
		m_audioEffect.maxDistance = 800;
		m_audioEffect.volume = m_soundvolume;
		// The path serves as both load path and cache key, so these clips don't collide with
		// database names unless a name equals a path.
		m_audioEffect.clip = LoadMusicByPath(path, path);
		m_audioEffect.loop = false;
		m_audioEffect.Play();
	}

	/// <summary>
	/// Same source choice as the one-shot version, but the clip loops until the caller stops or
	/// removes the source.
	/// </summary>
	public void PlayEffectsByPathLoop(GameObject obj, string path, bool bSave)
	{
		if (!obj)
		{
			return;
		}
		AudioSource m_audioEffect;
		if (bSave)
		{
			if (!m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
				m_AudioList.Add(obj, m_audioEffect);
			}
			else
			{
				m_audioEffect = m_AudioList[obj];
			}
		}
		else
		{
			if (m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = m_AudioList[obj];
			}
			else
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
			}
		}
		m_audioEffect.minDistance = 100;
		m_audioEffect.maxDistance = 800;
		m_audioEffect.volume = m_soundvolume;
		m_audioEffect.clip = LoadMusicByPath(path, path);
		m_audioEffect.loop = true;
		m_audioEffect.Play();
	}

	public void PlayEffectsByAudio(GameObject obj, AudioSource _audio)
	{
		if (!obj)
		{
			return;
		}
		// A fresh source is added on every call, never recorded, and destroyed once its clip has
		// played.
		AudioSource m_audioEffect  = obj.AddComponent<AudioSource>();
		m_audioEffect.minDistance = 100;
		m_audioEffect.maxDistance = 800;	
		m_audioEffect.volume = m_soundvolume;
		m_audioEffect.clip = _audio.clip;        
		m_audioEffect.loop = false;
		m_audioEffect.Play();
		// The delay is the clip length in seconds, so the component goes away when playback ends.
		GameObject.Destroy(m_audioEffect, _audio.clip.length);
	}
	
	
	/// <summary>
	/// Same source choice as the path versions, but plays a clip the caller already holds, with no
	/// cache lookup.
	/// </summary>
	public void PlayEffectsByAudioClip(GameObject obj, AudioClip _audio, bool bSave)
	{
		if (!obj)
		{
			return;
		}
		AudioSource m_audioEffect;

		if (bSave)
		{
			if (!m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
				m_AudioList.Add(obj, m_audioEffect);
			}
			else
			{
				m_audioEffect = m_AudioList[obj];
			}
		}
		else
		{
			if (m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = m_AudioList[obj];
			}
			else
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
			}
		}

		m_audioEffect.minDistance = 100;
		m_audioEffect.maxDistance = 800;
		m_audioEffect.volume = m_soundvolume;
		m_audioEffect.clip = _audio;        
		m_audioEffect.loop = false;
		m_audioEffect.Play();
	}

	/// <summary>
	/// Despite its name, this takes a path and goes through the cache the same way as
	/// PlayEffectsByPath.
	/// </summary>
	public void PlayEffectsByAudioClip(GameObject obj, string path, bool bSave)
	{
		if (!obj)
		{
			return;
		}
		AudioSource m_audioEffect;

		if (bSave)
		{
			if (!m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
				m_AudioList.Add(obj, m_audioEffect);
			}
			else
			{
				m_audioEffect = m_AudioList[obj];
			}
		}
		else
		{
			if (m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = m_AudioList[obj];
			}
			else
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
			}
		}
		m_audioEffect.minDistance = 100;
		m_audioEffect.maxDistance = 800;
		m_audioEffect.volume = m_soundvolume;
		m_audioEffect.clip = LoadMusicByPath(path, path);
		m_audioEffect.loop = false;
		m_audioEffect.Play();
	}

	/// <summary>
	/// Loops a clip the caller already holds, with the usual source choice.
	/// </summary>
	public void PlayEffectsByAudioClipLoop(GameObject obj, AudioClip _audio, bool bSave)
	{
		if (!obj)
		{
			return;
		}
		AudioSource m_audioEffect;
		if (bSave)
		{
			if (!m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
				m_AudioList.Add(obj, m_audioEffect);
			}
			else
			{
				m_audioEffect = m_AudioList[obj];
			}
		}
		else
		{
			if (m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = m_AudioList[obj];
			}
			else
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
			}
		}
	
		m_audioEffect.minDistance = 100;
		m_audioEffect.maxDistance = 800;
		m_audioEffect.volume = m_soundvolume;
		m_audioEffect.clip = _audio;
		m_audioEffect.loop = true;
		m_audioEffect.Play();
	}

	public void PlayEffectsByAudioClipLoop(GameObject obj, string path, bool bSave)
	{
		if (!obj)
		{
			return;
		}
		AudioSource m_audioEffect;
		if (bSave)
		{
			if (!m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
				m_AudioList.Add(obj, m_audioEffect);
			}
			else
			{
				m_audioEffect = m_AudioList[obj];
			}
		}
		else
		{
			if (m_AudioList.ContainsKey(obj))
			{
				m_audioEffect = m_AudioList[obj];
			}
			else
			{
				m_audioEffect = obj.AddComponent<AudioSource>();
			}
		}
		
		m_audioEffect.minDistance = 100;
		m_audioEffect.maxDistance = 800;
		m_audioEffect.volume = m_soundvolume;
		m_audioEffect.clip = LoadMusicByPath(path, path);
		m_audioEffect.loop = true;
		m_audioEffect.Play();
	}

	public void PlayEffectsByPathLoop(GameObject obj, string path)
	{
		if (!obj)
		{
			return;
		}
		// Adds a new unrecorded source on every call, so calling it twice on one object plays two
		// overlapping loops.
		AudioSource m_audioEffect = obj.AddComponent<AudioSource>();
		m_audioEffect.minDistance = 10;
		m_audioEffect.maxDistance = 1000;
		m_audioEffect.volume = m_soundvolume;
		m_audioEffect.clip = LoadMusicByPath(path, path);
		m_audioEffect.loop = true;
		m_audioEffect.Play();
	}

	public void PlayEffects(GameObject obj, string name, float volume)
	{
		if (!obj)
		{
			return;
		}
		AudioSource m_audioEffect;

		if (!m_AudioList.ContainsKey(obj))
		{
			m_audioEffect = obj.AddComponent<AudioSource>();
			m_AudioList.Add(obj, m_audioEffect);
		}
		else
		{
			m_audioEffect = m_AudioList[obj];
		}
		m_audioEffect.minDistance = 500;
		m_audioEffect.maxDistance = 1000;
		// The volume given applies only while effects are on. A stored effect volume of 0 mutes it
		// whatever value is passed in.
		if (m_soundvolume > 0)
		{
			m_audioEffect.volume = volume;
		}
		else
		{
			m_audioEffect.volume = 0;
		}

		m_audioEffect.clip = LoadMusicByPath(name);
		m_audioEffect.loop = false;
		m_audioEffect.Play();

	}

	/// <summary>
	/// Same as the volume overload of PlayEffects, but loops.
	/// </summary>
	public void PlaylongEffects(GameObject obj, string name, float volume)
	{
		if (!obj)
		{
			return;
		}
		AudioSource m_audioEffect;

		if (!m_AudioList.ContainsKey(obj))
		{
			m_audioEffect = obj.AddComponent<AudioSource>();
			m_AudioList.Add(obj, m_audioEffect);
		}
		else
		{
			m_audioEffect = m_AudioList[obj];
		}
		m_audioEffect.minDistance = 500;
		m_audioEffect.maxDistance = 1000;
		if (m_soundvolume > 0)
		{
			m_audioEffect.volume = volume;
		}
		else
		{
			m_audioEffect.volume = 0;
		}

		m_audioEffect.clip = LoadMusicByPath(name);
		m_audioEffect.loop = true;
		m_audioEffect.Play();
	}

	/// <summary>
	/// Re-applies the stored effect volume to recorded sources only. Destroyed sources are skipped.
	/// </summary>
	public static void SetEffectVolume()
	{
		foreach (AudioSource source in m_AudioList.Values)
		{
			if (source)
			{
				source.volume = m_soundvolume;
			}
		}
	}

	/// <summary>
	/// Overrides recorded sources with any float value without changing the stored setting, so the
	/// next InitVolume or SetEffectVolume() puts the stored value back.
	/// </summary>
	public static void SetEffectVolume(float volume)
	{
		foreach (AudioSource source in m_AudioList.Values)
		{
			if (source)
			{
				source.volume = volume;
			}
		}
	}

	//移除某个音源
	public void RemoveSource(GameObject obj)
	{
		// The indexer throws KeyNotFoundException for an object that was never recorded. Destroy
		// runs first, while the entry still holds the source.
		GameObject.Destroy(m_AudioList[obj]);
		m_AudioList.Remove(obj);
	}
	#endregion 音效处理

}
