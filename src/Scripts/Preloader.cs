/*
 * Shortly after start, sets up global state and creates the persistent sound, music, ads and
 * Google services objects. It then prepares saved data and loads the Game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Preloader : MonoBehaviour {
	private GameObject ns;
	App _app;
	void Start(){
		Invoke ("goToGame", 0.1f);
	}
	void goToGame(){
		Main.initMain ();
		ns = Instantiate(Resources.Load ("main/obj/SFX")) as GameObject;
		ns.GetComponent<Sounds> ().init ();
		// DontDestroyOnLoad keeps each object alive across the Game scene load, where other
		// scripts look them up by name.
		DontDestroyOnLoad(ns); 
		ns = Instantiate(Resources.Load ("main/obj/Music")) as GameObject;
		ns.GetComponent<Music> ().init ();
		DontDestroyOnLoad(ns); 
		ns = Instantiate(Resources.Load ("main/obj/gameAds")) as GameObject;
		DontDestroyOnLoad(ns); 
		ns = Instantiate(Resources.Load ("main/obj/serviceGoogle")) as GameObject;
		DontDestroyOnLoad(ns); 
		_app = new App ();
		_app.initSave ();
		Main.soundsAdded = true;
		SceneManager.LoadScene ("Game");
	}
}
