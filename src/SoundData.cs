/*
 * Serializable pair of a sound's name and its audio clip.
 */
using UnityEngine;

[System.Serializable]
public class SoundData {
	public string		Nmae;	
	public AudioClip	Clip;	
}
