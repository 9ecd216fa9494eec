/*
 * Sets poopStatus to 1 on start; once catchPoop is true, calls endTutorial and destroys itself.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	private Game _game;
	void Start(){
		_game = GameObject.Find ("mainS").GetComponent<Game> ();
		_game.poopStatus = 1;
	}
	void Update(){
		if (_game.catchPoop) {
			_game.endTutorial ();
			Destroy (gameObject);
		}
	}
}
