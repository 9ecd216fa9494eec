/*
 * Loads a fixed set of sound effects from Resources into a name-keyed dictionary once. It plays
 * them as one-shots on a single AudioSource, so several can overlap.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sounds : MonoBehaviour {
	public AudioSource soundSource;
	private AudioClip soAudio;
	private bool loadEnd;
	private Dictionary<string,AudioClip> soArr = new Dictionary<string, AudioClip>();
	public void init(){
		// loadEnd stops a second init from re-adding keys, which Dictionary.Add would reject by
		// throwing.
		if (!loadEnd) {
			name = "SFX";
			soundSource = GetComponent<AudioSource> ();
			addSounds ();
			loadEnd = true;
			soundSource.volume = 1f;
		}
	}
	void addSounds(){
		makeSounds ("click");
		makeSounds ("fail");
		makeSounds ("gameover");
		makeSounds ("go");
		makeSounds ("matego");
		makeSounds ("overload");
		makeSounds ("poop");
		makeSounds ("poopdrop");
		makeSounds ("throw");
		makeSounds ("to_shovel");
		makeSounds ("yeah");
	}
	void makeSounds(string n){
		soAudio =  Resources.Load("sounds/sfx/"+n) as AudioClip;
		soArr.Add(n, soAudio);
	}
	public void so(string s){
		soundSource.PlayOneShot (soArr [s]);
	}
	/// <summary>
	/// Works like so, but n scales this shot's volume; the buttons pass 0.7.
	/// </summary>
	public void so2(string s, float n){
		soundSource.PlayOneShot (soArr [s],n);
	}
	public void stopS(){
		soundSource.Stop ();
	}
}
