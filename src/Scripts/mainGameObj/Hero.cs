/*
 * Controls the player figure, made of a standing sprite, a walking child object, three shovel-load
 * sprites and a thrown-poop sprite, all found by child name in init. A poop counter picks which
 * load sprite is visible. Throwing and falling swap sprites and restart Animator states. Callers
 * read animation progress through the normalized-time getters.
 */
using UnityEngine;

public class Hero : MonoBehaviour {
	public GameObject skin,skin2;
	public GameObject poop1Obj, poop2Obj, poop3Obj, poopThrowObj;
	Animator hero, hero2, poop1, poop2, poop3, poopThrow;
	public int poop;
	public int status =1;
	public void init(){
		skin = gameObject;
		hero = skin.GetComponent<Animator>();
		skin2 = gameObject.transform.Find ("Hero2").gameObject;
		hero2 = skin2.GetComponent<Animator>();
		// The walking child stays hidden until setAn(2) switches to walking.
		skin2.SetActive (false);
		poop1Obj = gameObject.transform.Find ("Poop1").gameObject;
		poop1 = poop1Obj.GetComponent<Animator>();
		poop1Obj.GetComponent<SpriteRenderer> ().enabled = false;
		poop2Obj = gameObject.transform.Find ("Poop2").gameObject;
		poop2 = poop2Obj.GetComponent<Animator>();
		poop2Obj.GetComponent<SpriteRenderer> ().enabled = false;
		poop3Obj = gameObject.transform.Find ("Poop3").gameObject;
		poop3 = poop3Obj.GetComponent<Animator>();
		poop3Obj.GetComponent<SpriteRenderer> ().enabled = false;
		poopThrowObj = gameObject.transform.Find ("PoopThrow").gameObject;
		poopThrow = poopThrowObj.GetComponent<Animator>();
		poopThrowObj.GetComponent<SpriteRenderer> ().enabled = false;
	}
	public void setAn(int n){
		if (n == 1) {
			skin.GetComponent<SpriteRenderer> ().enabled = true;
			hero2.Play ("Stay", -1, 0);
			skin2.SetActive (false);
		} else if (n == 2) {
			skin.GetComponent<SpriteRenderer> ().enabled = false;
			skin2.SetActive (true);
			// Walking starts at normalized time 0.49 of ToGo, partway into the clip rather than at
			// its beginning.
			hero2.Play ("ToGo", -1, 0.49f);
		}

	}
	/// <summary>
	/// All three load sprites are cleared first so only one shows. For example, a count of 2 shows
	/// Poop2, and any count of 3 or more stays on Poop3.
	/// </summary>
	public void addPoopToShovel(){
		poop++;
		poop1Obj.GetComponent<SpriteRenderer> ().enabled = false;
		poop2Obj.GetComponent<SpriteRenderer> ().enabled = false;
		poop3Obj.GetComponent<SpriteRenderer> ().enabled = false;
		if (poop == 1) {
			poop1Obj.GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (poop == 2) {
			poop2Obj.GetComponent<SpriteRenderer> ().enabled = true;
		}
		if (poop >= 3) {
			poop3Obj.GetComponent<SpriteRenderer> ().enabled = true;
		}
	}
	public void throwPoop(){
		poopThrowObj.GetComponent<SpriteRenderer> ().enabled = true;
		poopThrow.Play ("ToGo", -1, 0);

	}
	public void removePoop(){
		poop = 0;
		poop1Obj.GetComponent<SpriteRenderer> ().enabled = false;
		poop2Obj.GetComponent<SpriteRenderer> ().enabled = false;
		poop3Obj.GetComponent<SpriteRenderer> ().enabled = false;
	}
	public void toFall(){
		removePoop ();
		skin.GetComponent<SpriteRenderer> ().enabled = true;
		hero.Play ("heroFall", -1, 0);
		skin2.SetActive (false);
		// When the fall starts, the figure is offset by +1.35 x and +0.19 y; calling toFall twice
		// applies the offset twice.
		skin.transform.position = new Vector2 (skin.transform.position.x+1.35f, skin.transform.position.y+0.19f);

	}
	public void removeThrowPoop(){
		poopThrow.Play ("Stay", -1, 0);
		poopThrowObj.GetComponent<SpriteRenderer> ().enabled = false;

	}
	public float getNtime(){
		return hero2.GetCurrentAnimatorStateInfo (0).normalizedTime;
	}
	public float getNtime2(){
		return poopThrow.GetCurrentAnimatorStateInfo (0).normalizedTime;
	}
	/// <summary>
	/// Moves the figure left by n; a negative n moves it right.
	/// </summary>
	public void go(float n){
		skin.transform.position = new Vector2 (skin.transform.position.x-n, skin.transform.position.y);
	}
}
