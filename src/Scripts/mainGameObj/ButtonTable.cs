/*
 * Drives the game-over panel with its play and leaderboard buttons. init finds the child objects
 * and the shared SFX and Google services objects, and setMode shows or hides them all together.
 * While isLife is true, Update treats a release over a button as a click. The first play click
 * destroys Game's gameName object and sets cowMode; later play clicks restart the game. Both
 * buttons then hide.
 */
using UnityEngine;

public class ButtonTable:DataF {
	private GameObject skin, tab1;
	public GameObject newrecord;
	private bool isFirst = true;
	private GameObject againButton, scoreButton;
	public bool isLife = true;
	private GoogleS googleS;
	public void init(){
		skin = gameObject;
		tab1 = skin.transform.Find ("tab1").gameObject;
		newrecord = skin.transform.Find ("newrecord").gameObject;
		againButton = skin.transform.Find ("play_bt").gameObject;
		scoreButton = skin.transform.Find ("records_bt").gameObject;

		tab1.SetActive (false);// tab only when GameOver
		newrecord.SetActive (false);
		// Both buttons start at y 0.2; setMode later moves them to -3.6.
		setExactPos (againButton, againButton.transform.position.x,0.2f);
		setExactPos (scoreButton, scoreButton.transform.position.x,0.2f);
		_so = GameObject.Find ("SFX").GetComponent<Sounds> ();
		googleS = GameObject.Find ("servicesGoogle").GetComponent<GoogleS> ();

	}
	public void setMode(bool n){
		tab1.SetActive (n);// tab only when GameOver
		againButton.SetActive (n);
		scoreButton.SetActive (n);
		newrecord.SetActive (n);
		isLife = n;
		setExactPos (againButton, againButton.transform.position.x,-3.6f);
		setExactPos (scoreButton, scoreButton.transform.position.x,-3.6f);

	}
	void Update(){
		if (isLife) {
			if (Input.GetMouseButtonDown (0)) { //если нажатие
				// namePressed is set to the instance id of the first object hit at press time, or
				// stays -1 if nothing is hit.
				namePressed = -1;
				hit = Physics2D.RaycastAll (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
				if (hit != null) {
					for (iH = 0; iH < hit.Length; iH++) {
						if (hit [iH].collider != null) {
							if (iH == 0) {
								namePressed = hit [iH].transform.GetInstanceID ();
							}
						}
					}
				}
			}

			if (Input.GetMouseButtonUp (0)) { //если отпустили
				hit = Physics2D.RaycastAll (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
				for (iH = 0; iH < hit.Length; iH++) {
					if (hit [iH].collider != null) {
						// A release only counts when some collider is under the pointer and _over
						// holds for a button; return stops the loop after one action.
						if (_over (againButton)) {
							_so.so2 ("click", 0.7f);
							if (isFirst) {
								isFirst = false;
								Destroy (GameObject.Find ("mainS").GetComponent<Game> ().gameName);
								GameObject.Find ("mainS").GetComponent<Game> ().cowMode = true;

							} else {
								GameObject.Find ("mainS").GetComponent<Game> ().restartGame ();
							}
							setMode (false);
							return;
						} 
						if(_over(scoreButton)) {
							_so.so2 ("click", 0.7f);
							googleS.showLeader ();
							return;
						}
					} 
				}
			} 
		}
	}
}
