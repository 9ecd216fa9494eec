/*
 * A reusable floating label: setGo shows a typed sprite at a point. Each doAction call then moves
 * it up, and after 30 calls fades it out and deactivates it.
 */
using UnityEngine;

public class TextMove : DataF {
	private GameObject skin;
	private SpriteRenderer skinS;
	public bool isLife;
	private int status;
	private int flyTime;
	private float myS;
	void Start(){
		skin = gameObject;
		skinS = skin.GetComponent<SpriteRenderer> ();
	}	
	public void setGo(int type, float _x, float _y){
		skin.SetActive (true); 
		_sp(skin, "sprites/atlas/atlas_game","typeText"+type);
		skinS.color = new Color (1, 1, 1, 1);
		status = 1;
		flyTime = 0;
		myS = 1;
		isLife = true;
		setExactPos (skin, _x, _y);
	}
	public void doAction(){
		if (status == 1) {
			setPos (skin, 0,0.05f);
			// Alpha falls 0.03 per call from 1, so the fade reaches zero after about 34 calls
			// following the 30-call rise.
			if ((flyTime+=1) > 30) {
				myS -= 0.03f; 
				skinS.color = new Color (1, 1, 1, myS);
				if (myS <= 0) {
					isLife = false; 
					skin.SetActive (false); 
				}
			}
		}
	}
}
