/*
 * Plays the BGM and the sound effects. Sounds are kept as SoundData lists, each clip loaded from
 * Resources the first time its name is asked for. The BGM loops on one AudioSource; the effects
 * play as one-shots on another, and mute and volume are set on those sources.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoSingleton<SoundManager>
{
	public List<SoundData> bgmList = new List<SoundData>();
	public List<SoundData> seList = new List<SoundData>();

	private AudioSource bgmSource;
	private AudioSource seSource;

	public override void OnInitialize()
	{
		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		seSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayBGM(string _name)
	{
		bgmSource.clip = GetClip(bgmList, _name);
		bgmSource.Play();
	}

	public void PlaySE(string _name)
	{
		seSource.PlayOneShot(GetClip(seList, _name));
	}

	public void PlayButtonSE()
	{
		PlaySE("SE_Button");
	}

	public void SetSeVolume(float _volume)
	{
		seSource.volume = _volume;
	}

	public void SetBgmMute(bool _isMute)
	{
		bgmSource.mute = _isMute;
	}

	public void SetSeMute(bool _isMute)
	{
		seSource.mute = _isMute;
	}

	//初めて使う音はResourcesから読み込んで、リストに入れる
	private AudioClip GetClip(List<SoundData> _soundList, string _name)
	{
		SoundData soundData = _soundList.Find(x => x.Nmae == _name);
		if (soundData == null)
		{
			soundData = new SoundData();
			soundData.Nmae = _name;
			soundData.Clip = Resources.Load<AudioClip>("Sound/" + _name);
			_soundList.Add(soundData);
		}
		return soundData.Clip;
	}
}
