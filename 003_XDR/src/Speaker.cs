/*
 * Plays background music and sound effects through two AudioSources on one Speaker that persists
 * across scene loads. Clips from _clips or SetClips are indexed by the SoundTag parsed from each
 * clip's name. A separate _audioList, set by SetAudioList, serves lookups by name. Play queues
 * one-shot effects, and LateUpdate plays them one per frame. PlayLoop gives the effect source a
 * looping clip, which isPlaying and StopLoop check. The static volume setters save to PlayerPrefs,
 * and PlayEffctSilently lowers the music while an effect plays, then restores it after the clip
 * ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[DisallowMultipleComponent]
public class Speaker : MonoBehaviour
{
	#region private member
	private bool _started = false;
	[SerializeField]
	private AudioSource _music;
	[SerializeField]
	private AudioSource _effect;
	/// <summary>
	/// The live Speaker. It is set by the first Awake or by the instance getter, and later
	/// duplicates destroy themselves.
	/// </summary>
	private static Speaker _instance;
	private bool _mute = false;
    /// <summary>
    /// Name lookups for the string overloads of GetClip, PlayMusic, Play, PlayLoop and isPlaying
    /// search only this list, so they find nothing until SetAudioList is called.
    /// </summary>
    private List<AudioClip> _audioList;
    #endregion
    #region public member
    public List<AudioClip> _clips = new List<AudioClip>();
    /// <summary>
    /// Add throws on a duplicate tag. The loops in Awake and SetClips catch and log that, so the
    /// first clip for a tag is kept.
    /// </summary>
    private SortedList<SoundTag, AudioClip> _sortedClips = new SortedList<SoundTag, AudioClip>();
    public bool started
    {
        get { return _started; }
    }
    public static AudioSource currentMusicClip
    {
        get { return instance._music;}
    }
    #endregion

    /// <summary>
    /// Static so it can be set before any Speaker exists. In that case only the field changes,
    /// nothing is saved, and the next Awake overwrites it with the saved value.
    /// </summary>
    static float _musicVolume = 0.5f;
    public static float musicVolume
    {
        get { return _musicVolume;}
        set {
            _musicVolume = value;
            if(_instance == null) return;

            _instance._music.volume = value;
            PlayerPrefs.SetFloat("musicVolume", value);
            PlayerPrefs.Save();
        }
    }

    static float _effectVolume = 0.5f;
    public static float effectVolume
    {
        set {
            _effectVolume = value;
            if(_instance == null) return;
            _instance._effect.volume = value;
            PlayerPrefs.SetFloat("effectVolume", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Sets both mute flags directly without stopping anything, unlike MuteEffect and MuteMusic.
    /// _mute only mirrors the last value set here.
    /// </summary>
    public bool Mute
    {
        get { return _mute;}
        set {
            _mute = value;
            _effect.mute = value;
            _music.mute = value;
        }
    }
    public bool MuteEffect
    {
        get { return _effect.mute;}
        set {
            if(value) EffStop();
            _effect.mute = value;
        }
    }
    public bool MuteMusic
    {
        get { return _music.mute;}
        set {
            if(value) StopMusic();
            _music.mute = value;
        }
    }
    void RestoreMusic()
    {
        instance.MuteMusic = false;
        _music.Play();
    }

    #region CONSTRUCT
    /// <summary>
    /// Creates a GameObject with a Speaker when none exists. AddComponent runs Awake at once, which
    /// normally sets _instance, so created is assigned only if Awake didn't register anything.
    /// </summary>
    public static Speaker instance
    {
        get 
        { 
            if(_instance == null)
            {
                DebugLog.Print("Create Speaker Instance.");
                GameObject newObj = new GameObject("Speaker");
                Speaker created = newObj.AddComponent<Speaker>();
                if(_instance == null) _instance = created;
                GameObject.DontDestroyOnLoad(_instance.gameObject) ;
            }
            return _instance; 
        }
    }
    void Awake()
    {
        // When IsLanguage_CN() is true, an unregistered instance still named "Speaker" replaces
        // itself with the Speaker_CN prefab under the same parent. The clone's name differs, so
        // its own Awake registers it.
        if(LanguagePack.IsLanguage_CN())
        {
            if(_instance == null)
            {
                if(gameObject.name == "Speaker")
                {
                    var speakerCN = Instantiate(Resources.Load("Prefabs/Baccarat/Speaker_CN")) as GameObject;
                    speakerCN.transform.SetParent(this.transform.parent);
                    Destroy(gameObject);
                    return;
                }
            }
        }



        if(_instance == null)
        {
            // Missing serialized sources are added here, and both take the component's enabled
            // state.
            if(!_music) _music = gameObject.AddComponent<AudioSource>();
            if(!_effect) _effect = gameObject.AddComponent<AudioSource>();
            _effect.enabled = _music.enabled = enabled;
            _instance = this;
        }
        else if (_instance != this)
        {
            // A second Speaker destroys its whole GameObject and skips the setup below.
            Destroy(gameObject);
            DebugLog.Warning("speaker object already exist.");
            return;
        }
        else 
        {
            DebugLog.Print("already asigned same object instance.");
            return;
        }
        _music.loop = true;
        _music.playOnAwake = false;

        // Saved volumes, defaulting to 0.5, and the global BGM and sound options are applied once,
        // by the registering Awake.
        _musicVolume = PlayerPrefs.GetFloat("musicVolume", 0.5f);
        _music.volume = _musicVolume;
        _music.mute = !GlobalData.OptionBGMOn;
        _effect.loop = true;
        _effect.playOnAwake = false;

        _effectVolume = PlayerPrefs.GetFloat("effectVolume", 0.5f);
        _effect.volume = _effectVolume;
        _effect.mute = !GlobalData.OptionSoundOn;

        foreach (AudioClip clip in _clips) {
			try {
				// A clip whose name isn't a SoundTag member makes Enum.Parse throw. It is logged
				// and skipped, so GetClip(SoundTag) can't reach it.
				SoundTag key = (SoundTag)System.Enum.Parse(typeof(SoundTag), clip.name);
				_sortedClips.Add (key, clip);
			} catch(System.Exception e) {
                DebugLog.Warning(e);
			}
		}
        _started = true;
    }
    #endregion
    //! CONSTRUCT alternative(2018/05/08)
    public void SetClips(List<AudioClip> clips)
    {
        _clips = clips;
        // Adds to _sortedClips without clearing it, so tags already present keep their old clip,
        // and each duplicate is logged.
        foreach (AudioClip clip in _clips) {
			try {
				SoundTag key = (SoundTag)System.Enum.Parse(typeof(SoundTag), clip.name);
				_sortedClips.Add (key, clip);
			} catch(System.Exception e) {
                DebugLog.Warning(e);
			}
		}
    }

    /// <summary>
    /// 디센드시 메모리의 재활용을 위해 충돌 발생에 주의. 우선은 디테일 패널에서 이것으로 대체.
    /// </summary>
    public void SetAudioList(List<AudioClip> audioList)
    {
        _audioList = audioList;
    }

    /// <summary>
    /// 검색에서 사용하기 위한 예외조항 (계속 생성하고 지우는 매커니즘에 충돌 발생)
    /// </summary>
    public AudioClip GetClip(string name)
    {
        if (_audioList == null)
            return null;
        foreach(AudioClip iter in _audioList)
        {
            if (iter.name == name)
                return iter;
        }
        return null;
    }
    
    public AudioClip GetClip(SoundTag tag)
    {
        AudioClip ret;
        // Logs and returns null when the tag has no clip. PlayMusic and Play check for that null.
        if(!_sortedClips.TryGetValue(tag, out ret))
		    DebugLog.Warning("unable to find the audio clip. : "+ tag);        
        return ret;
    }
    
   
	
    /// <summary>
    /// Unlike the static setters, these change only the source volume and leave the static fields
    /// and PlayerPrefs untouched.
    /// </summary>
    public float EffectVolume
    {
        get { return _effect.volume;}
        set { 
            _effect.volume = value;
            DebugLog.Warning("eff vol = " + _effect.volume);
        }
    }
    public float MusicVolume
    {
        get { return _music.volume;}
        set { 
            _music.volume = value;
            DebugLog.Warning("_music vol = " + _music.volume);
        }
    }
    
    public bool IsPlayingMusic()
    {
        if(!enabled)
			return false;        
        return _music.isPlaying;
    }
    
    public void PlayMusic(SoundTag tag)
    {
        if(!enabled)
			return;
        // The current track stops first, so an unknown tag leaves the music source silent with a
        // null clip.
        if(_music.isPlaying)
            _music.Stop();
        _music.clip = GetClip(tag);
        if(_music.clip)
            _music.Play();
    }
    public void PlayMusic(string name)
    {
        if(!enabled)
			return;
        if(_music.isPlaying)
            _music.Stop();
        _music.clip = GetClip(name);
        if(null != _music.clip)
        {
            _music.Play();
        }
    }

    /// <summary>
    /// _silentCount counts overlapping lowered effects: only the first call stores the full volume,
    /// and only the last restore puts it back. Example: music at 0.5 with two calls at rate 0.1
    /// gives 0.05. The first RestoreVolume drops the count to 1 and returns, and the second sets
    /// 0.5 again.
    /// </summary>
    private float _lastMusicVoulme = 1f;
    private int _silentCount = 0;
    public void PlayEffctSilently(string name, float musicVolumeRate = 0.1f)
    {
        AudioClip clip = GetClip(name);
        if(clip == null)
            return;

        if(_silentCount++ == 0)
        {
            _lastMusicVoulme = this.MusicVolume;
            this.MusicVolume *= musicVolumeRate;
        }
        Play(name);
        
        // The restore runs 0.3 seconds after the clip's length has passed.
        this.Invoke(new Extensions.Method(RestoreVolume), clip.length + 0.3f);
    }

    private void RestoreVolume()
    {
        if(--_silentCount > 0)
            return;
        this.MusicVolume = _lastMusicVoulme;
    }
    
    public void StopMusic()
    {
    	_music.Stop();
    }
    public void EffStop()
    {
        _effect.Stop();
    }
    public void Stop()
    {
        _effect.Stop();
        _music.Stop();
    }
    
	/// <summary>
	/// One-shot queue: each Play appends, and LateUpdate starts at most one per frame, so three
	/// effects requested in one frame start over three frames.
	/// </summary>
	LinkedList<AudioClip> _reservations = new LinkedList<AudioClip>();
    public void Play(SoundTag tag)
    {
        AudioClip c = GetClip(tag);
        if(c) _reservations.AddLast(c);
    }
    public void Play(string name)
    {
        AudioClip c = GetClip(name);
        if(c) _reservations.AddLast(c);
    }

    public float AudioClipLength(SoundTag tag)
    {
        return GetClip(tag).length;
    }

    public void LateUpdate()
    {
        if(0 < _reservations.Count)
        {
            AudioClip c = _reservations.First.Value;
            // PlayOneShot leaves _effect.clip unchanged, so a loop started by PlayLoop keeps
            // playing under the one-shots.
            _effect.PlayOneShot(c);
            _reservations.RemoveFirst();
        }
    }

    public void PlayLoop(AudioClip c)
    {
        // Asking for the loop already playing does nothing, so calling this every frame won't
        // restart it. A different clip stops the current one first.
        if(_effect.isPlaying)
        {
            if(_effect.clip != c)
            {
                _effect.Stop();
            }
            else 
            {
                return;
            }
        }

        _effect.clip = c;
        _effect.loop = true;
        if (null != _effect.clip)
        {
            _effect.Play();
        }
    }

    public void PlayLoop(SoundTag tag)
    {
        if(!enabled)
			return;
        AudioClip clip = GetClip(tag);
        PlayLoop(clip);
    }
    public void PlayLoop(string name)
    {
        if(!enabled)
			return;
        AudioClip clip = GetClip(name);
        PlayLoop(clip);
    }

    /// <summary>
    /// True only while the effect source plays and its assigned clip is this one. One-shots don't
    /// set clip, so they never count here.
    /// </summary>
    public bool isPlaying(string name)
    {
        if(!_effect.isPlaying)
            return false;
        AudioClip clip = GetClip(name);
        if(null == clip)
            return false;
        return _effect.clip == clip;
    }
    public bool isPlaying(SoundTag tag)
    {
        if(!_effect.isPlaying)
            return false;
        AudioClip clip = GetClip(tag);
        if(null == clip)
            return false;
        return _effect.clip == clip;
    }
    
    public bool StopLoop(SoundTag tag)
    {
        if(!isPlaying(tag))
        {
            return false;
        }
        _effect.Stop();
        return true;
    }
    public bool StopLoop(string name)
    {
        if(!isPlaying(name))
        {
            return false;
        }
        _effect.Stop();
        return true;
    }
    
    void OnDestroy()
    {
        if(_effect != null)
        {
            _effect.Stop();
            Destroy(_effect);
        }
        if(_music != null)
        {
            _music.Stop();
            Destroy(_music);
        }
    }

    /// <summary>
    /// Unity's bool conversion on objects makes a destroyed instance read as absent too.
    /// </summary>
    internal static bool Exist()
    {
        return _instance ? true : false;
    }
}
