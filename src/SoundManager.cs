/*
 * Plays sounds loaded from Resources, with one AudioSource per path on child GameObjects, and
 * cross-fades background music between two sources. Play reuses a path's source, restarting it,
 * and adds acount to that path's counter. Stop with count 0 stops at once; a positive count is
 * subtracted, and the sound stops only when the counter reaches zero. PlayBgm swaps which of bgm1
 * and bgm2 is current, fading the old one out and the new one in to 0.8 × Volume over 2 seconds.
 * All volumes are scaled by Datapool.me.Volume, and the manager survives scene loads.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// The AudioSource for one path plus a count of holders that asked for it to keep playing.
/// </summary>
public class AudioSourceCtrl {
	public AudioSource audioSource;
	public int Acount;
}

public class SoundManager : MonoBehaviour {
	Dictionary<string, AudioClip> ClipMap = new Dictionary<string, AudioClip>();
	Dictionary<string, AudioSourceCtrl> SourceMap = new Dictionary<string, AudioSourceCtrl>();

	static SoundManager me;

	/// <summary>
	/// If no instance exists, one is created. Its Awake runs during AddComponent and sets me, so
	/// later reads return that instance.
	/// </summary>
	public static SoundManager Me {
		get {
			if (me == null) {
				GameObject go = new GameObject("SoundManager");
				return go.AddComponent<SoundManager>();
			}
			return me;
		}
	}

	void Awake() {
		// Both music sources are created up front so PlayBgm always has two to alternate between.
		this.bgm2 = this.gameObject.AddComponent<AudioSource>();
		this.bgm1 = this.gameObject.AddComponent<AudioSource>();
		me = this;
		DontDestroyOnLoad(this.gameObject);
	}

	// Use this for initialization
	void Start() {
		Datapool.me.OnVolumeChange += OnVolumeChange;
	}

	public void Play(string path, bool loop = false, float value = 1, float pitch = 1, int acount=0) {
		// A repeated Play on the same path stops and restarts its one source, so the same sound
		// never overlaps itself.
		if (SourceMap.ContainsKey(path)) {
			if (SourceMap[path].audioSource.isPlaying)
				SourceMap[path].audioSource.Stop();
			SourceMap[path].audioSource.loop = loop;
			SourceMap[path].audioSource.volume = value * Datapool.me.Volume;
			SourceMap[path].audioSource.spatialize = false;
			SourceMap[path].audioSource.pitch = pitch;
			SourceMap[path].audioSource.spatialBlend = 0;
			SourceMap[path].audioSource.Play();
			// Two Play calls with acount 1 give a count of 2. One Stop(path, 1) leaves 1 and the
			// sound keeps playing; the second brings it to 0 and stops it.
			SourceMap[path].Acount+=acount;
		} else {
			AudioClip ac = Load(path);
			// Load caches a null result for a missing path, so no source or entry is ever made and
			// the path stays silent.
			if (ac != null) {
				GameObject go = new GameObject(path);
				go.transform.parent = this.gameObject.transform;
				AudioSource aus = go.AddComponent<AudioSource>();
				aus.clip = ac;
				aus.loop = loop;
				aus.volume = value * Datapool.me.Volume;
				aus.spatialize = false;
				aus.pitch = pitch;
				aus.spatialBlend = 0;
				aus.Play();
				SourceMap.Add(path,new AudioSourceCtrl(){audioSource =  aus,Acount=acount});
			}
		}
	}

	public void Stop(string path, int acount=0) {
		if (SourceMap.ContainsKey(path)) {
			if (acount == 0) {
				SourceMap[path].audioSource.Stop();
			}
			if (acount > 0) {
				SourceMap[path].Acount -= acount;
				if (SourceMap[path].Acount < 0)
					SourceMap[path].Acount = 0;
				if (SourceMap[path].Acount==0) {
					SourceMap[path].audioSource.Stop();
				}
			}
		}
	}

	/// <summary>
	/// Only the current music source follows volume changes, at 0.8 × Volume as in PlayBgm.
	/// </summary>
	public void OnVolumeChange() {
		// Unity's bool conversion is false before the first PlayBgm, while bgm_current is still
		// unset.
		if (bgm_current) {
			this.bgm_current.volume = .8f * Datapool.me.Volume;
		}
	}

	public void OnDestroy() {
		this.CancelInvoke();
		// Undoes the subscription made in Start.
		Datapool.me.OnVolumeChange -= OnVolumeChange;
	}



	public AudioClip Load(string path) {
		// The `as` cast stores null when the resource is missing or is not an AudioClip.
		if (!ClipMap.ContainsKey(path))
			ClipMap.Add(path, Resources.Load(path) as AudioClip);
		return ClipMap[path];
	}

	public AudioSource bgm1;
	public AudioSource bgm2;
	public AudioSource bgm_current;
	public AudioSource bgm_other;

	/// <summary>
	/// Sets bgm1's clip without playing it; PlayBgm assigns its own clip to whichever source it
	/// uses.
	/// </summary>
	public void LoadBgm(string path) {
		bgm1.clip = Load(path);
	}
	public void PlayBgm(string path, bool loop = true) {
		// On the first call bgm_current is null, so bgm1 becomes current; later calls alternate
		// bgm2, bgm1, bgm2, and so on.
		if (bgm_current == bgm1) {
			this.bgm_current = bgm2;
			this.bgm_other = bgm1;
		} else {
			this.bgm_current = bgm1;
			this.bgm_other = bgm2;
		}
		if (this.bgm_other.isPlaying) {
			// The previous track fades to volume 0 over 2 seconds; it is not stopped here.
			this.bgm_other.DOFade(0, 2);
		}
		this.bgm_current.loop = loop;
		// Volume starts at 0 so the new track fades in from silence while the old one fades out.
		this.bgm_current.volume = 0;
		this.bgm_current.clip = Load(path);
		this.bgm_current.Play();
		this.bgm_current.DOFade(.8f * Datapool.me.Volume, 2);
	}

	public void PauseBgm() {
		this.bgm_current.Pause();
	}

	public void ContinueBgm() {
		this.bgm_current.Play();
	}

	
	public void StopBgm() {
		this.bgm_current.Stop();
	}
	

}
