/*
 * Keeps a second character at the x passed to go minus dist. doAction is a per-call state machine:
 * it waits 100 calls, approaches by shrinking dist below 3.5, holds 60 calls, retreats until dist
 * exceeds 5.78, then repeats. isCan is true only while the character is close. addPoop shows a
 * growing pile, and toEnd swaps to the standing pose.
 */
using UnityEngine;

public class Mate : MonoBehaviour {
	public GameObject skin, skin2,skinPoop, skinPoop2, skinPoop3,standMate,skinPoopStop;
	private int goTime;
	private int nOfPoop;
	private Sounds _so;
	private bool isSounds;
	public bool isCan;
	/// <summary>
	/// This is the gap behind the x passed to go. doAction moves it from 5.78 down to about 3.48
	/// (46 steps of 0.05), then back up to about 5.82 (39 steps of 0.06).
	/// </summary>
	public float dist = 5.78f;
	private int goMode = 1;

	public void init(){
		skin = gameObject;
		skin.name = "mate";
		skinPoopStop = skin.transform.Find ("PoopStop").gameObject ;
		skinPoopStop.SetActive (false);
		standMate = skin.transform.Find ("MateStand").gameObject ;
		standMate.SetActive (false);
		skinPoop = skin.transform.Find ("MatePoop").gameObject ;
		skinPoop2 = skin.transform.Find ("MatePoop2").gameObject ;
		skinPoop3 = skin.transform.Find ("MatePoop3").gameObject ;
		skinPoop.GetComponent<SpriteRenderer> ().enabled = false;
		skinPoop2.GetComponent<SpriteRenderer> ().enabled = false;
		skinPoop3.GetComponent<SpriteRenderer> ().enabled = false;
		skin2 = gameObject.transform.Find ("Mate2").gameObject;
		skin2.GetComponent<SpriteRenderer> ().enabled = false;

		_so = GameObject.Find ("SFX").GetComponent<Sounds> ();
	}
	public void go(float n){
		skin.transform.position = new Vector2 (n-dist, skin.transform.position.y);
	}
	public void addPoop(){
		skinPoop.GetComponent<SpriteRenderer> ().enabled = false;
		skinPoop2.GetComponent<SpriteRenderer> ().enabled = false;
		skinPoop3.GetComponent<SpriteRenderer> ().enabled = false;
		nOfPoop++;
		// The sprite order is reversed: the first poop shows MatePoop3, the second MatePoop2, and
		// the third and later ones MatePoop.
		if (nOfPoop == 1) {
			skinPoop3.GetComponent<SpriteRenderer> ().enabled = true;
		} else if(nOfPoop == 2) {
			skinPoop2.GetComponent<SpriteRenderer> ().enabled = true;
		} else {
			skinPoop.GetComponent<SpriteRenderer> ().enabled = true;
		}
	}
	public void toEnd(){
		standMate.SetActive (true);
		if (nOfPoop > 0) {
			skinPoopStop.SetActive (true);
			skinPoopStop.GetComponent<Animator> ().Play ("PoopGo", -1, 0);
			skinPoop.GetComponent<Animator> ().Play ("Idle", -1, 0);
			skinPoop2.GetComponent<Animator> ().Play ("Idle", -1, 0);
			skinPoop3.GetComponent<Animator> ().Play ("Idle", -1, 0);
		}

		skin.transform.Find ("Wheel").gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		skin.GetComponent<SpriteRenderer> ().enabled = false;
		skin2.GetComponent<SpriteRenderer> ().enabled = false;
	}
	public void doAction(){
		if (goMode == 1) {
			if ((goTime+=1) > 100) {
				goMode = 2;
				isSounds = false;
				isCan = false;
			}
		} else if (goMode == 2) {
			dist-=0.05f;
			if (dist < 3.5f) {
				goMode = 3;
				goTime = 0;
			}
			// Below 3.8 the close sprite shows; isSounds makes the sound play and isCan turn on
			// only once per approach.
			if (dist < 3.8f) {
				skin.GetComponent<SpriteRenderer> ().enabled = false;
				skin2.GetComponent<SpriteRenderer> ().enabled = true;
				if (!isSounds) {
					isSounds = true;
					isCan = true;
					_so.so ("matego");
				}
			}
		} else if (goMode == 3) {
			if ((goTime+=1) > 60) {
				goMode = 4;
			}
		} else if (goMode == 4) {
			dist+=0.06f;
			// Because the retreat overshoots, the next approach starts from about 5.82 rather than
			// 5.78.
			if (dist > 5.78f) {
				goMode = 1;
				goTime = 0;

			}
			if (dist > 3.8f) {
				isCan = false;
				skin2.GetComponent<SpriteRenderer> ().enabled = false;
				skin.GetComponent<SpriteRenderer> ().enabled = true;
			}
		}
	}
}
