/*
 * Loads two music clips from Resources into a name-keyed dictionary once. It then plays one clip
 * at a time on a looping AudioSource, choosing the volume by clip name.
 */
using UnityEngine;
using System.Collections.Generic;

public class Music : MonoBehaviour {
	public AudioSource musicSource;
	private bool loadEnd;
	private AudioClip soAudio;
	private int i = 0;
	private bool musicMenu = false;
	private float volumeTarget;
	private float houseTime;
	private bool goUpMode;
	private int existMusic;
	private Dictionary<string,AudioClip> soArr = new Dictionary<string, AudioClip>();
	public void init(){
		// This guards against a second init, whose repeated Dictionary.Add keys would throw.
		if (!loadEnd) {
			name = "Music";
			musicSource = GetComponent<AudioSource> ();
			musicSource.loop = true;
			makeSound ("musicNature");
			makeSound ("musicGame");
			loadEnd = true;
		}
	}
	void makeSound(string n){
		soAudio =  Resources.Load("sounds/music/"+n) as AudioClip;
		soArr.Add(n, soAudio);
	}
	public void stopMusic(){
		musicSource.Stop ();
	}
	public void musicStart(string s){
		// musicNature plays at full volume and any other clip at 0.7; a name not loaded in init
		// throws at the lookup below.
		if (s == "musicNature") {
			musicSource.volume = 1f;
		} else {
			musicSource.volume = 0.7f;
		}
		musicSource.Stop ();
		musicSource.clip = soArr [s];
		musicSource.Play ();
		musicMenu = true;
	}
}
