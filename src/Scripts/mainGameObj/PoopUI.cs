/*
 * Shows up to five life icons in a row from the left screen edge, with myHP counting remaining
 * lives. refreshUI restores all five, and each removeHP call hides every icon whose slot is above
 * the new count.
 */
using UnityEngine;

public class PoopUI : MonoBehaviour {

	public GameObject p1,p2,p3,p4,p5;
	[HideInInspector]

	public int myHP;
	void Start () {
		// Icons sit 1 unit apart, starting 0.7 right of lCornerX, which Main.initMain sets.
		float _x = Main.lCornerX + 0.7f;
		float _y = 4.81f;
		float _dist = 1f;
		p1.transform.position = new Vector2 (_x, _y);
		p2.transform.position = new Vector2 (_x + _dist, _y);
		p3.transform.position = new Vector2 (_x + _dist*2, _y);
		p4.transform.position = new Vector2 (_x + _dist*3, _y);
		p5.transform.position = new Vector2 (_x + _dist*4, _y);
		myHP = 0;
		// With myHP at 0, removeHP drops it to -1 and hides all five icons.
		removeHP ();
	}
	public void refreshUI(){
		myHP = 5;
		p1.SetActive(true);
		p2.SetActive(true);
		p3.SetActive(true);
		p4.SetActive(true);
		p5.SetActive(true);
	}
	public void hideUI(){
		p1.SetActive(false);
		p2.SetActive(false);
		p3.SetActive(false);
		p4.SetActive(false);
		p5.SetActive(false);
	}
	public void removeHP(){
		myHP--;
		if (myHP  < 5) {
			p5.SetActive (false);
			
		}
		if (myHP  < 4) {
			p4.SetActive (false);
			
		}
		if (myHP  < 3) {
			p3.SetActive (false);
			
		}
		if (myHP  < 2) {
			p2.SetActive (false);
			
		}
		if (myHP  < 1) {
			p1.SetActive (false);
			
		}
	}

}
