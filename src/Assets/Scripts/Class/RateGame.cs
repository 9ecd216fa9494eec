/*
 * Drives a rating prompt from mouse releases: releasing over the rate button calls keep with
 * "ratedGame" and 2 and opens the store link, and releasing over either button plays a click,
 * clears the game's pauseForADS flag and destroys the prompt. init must find both buttons and the
 * SFX component, and setLINK must supply the Game, before the first release.
 */
using UnityEngine;

public class RateGame : DataF {
	private GameObject rateButton, laterButton;
	private Game _game;
	private string link = "market://details?id=YOUR_APP_ID";
	public void init(){
		rateButton = gameObject.transform.Find ("rate_bt").gameObject;
		laterButton = gameObject.transform.Find ("later_bt").gameObject;
		_so = GameObject.Find ("SFX").GetComponent<Sounds> ();
	}
	public void setLINK(Game g){
		_game = g;
	}
	void Update(){
		if (Input.GetMouseButtonDown (0)) {
			hit = Physics2D.RaycastAll (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			namePressed = hit.Length > 0 ? hit [0].transform.GetInstanceID () : -1;
		}
		if (Input.GetMouseButtonUp (0)) {
			hit = Physics2D.RaycastAll (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			for (iH = 0; iH < hit.Length; iH++) {
				if (_over (rateButton)) {
					keep ("ratedGame", 2);
					Application.OpenURL (link);
				}
				if (_over (rateButton) || _over (laterButton)) {
					_so.so2 ("click", 0.7f);
					_game.pauseForADS = false;
					Destroy (gameObject);
					return;
				}
			}
		}
	}
}
