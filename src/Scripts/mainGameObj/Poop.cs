/*
 * A reusable dropped poop: goPoop activates it at a point, plays the drop animation and sets
 * status to 1. goFly and repeated flyShow calls fade in a fly child by 0.05 alpha per call, and
 * status becomes 4 after about 20 calls. endPoop resets the animation and hides everything for
 * reuse.
 */
using UnityEngine;
public class Poop : MonoBehaviour {
	public bool isLife;
	public bool isDown;
	public int status;
	public int flyTime;
	Animator poop;
	Animator fly;
	SpriteRenderer flyS;
	GameObject flyObj;
	public GameObject skin;
	float myS;
	public int type;
	void Start () {
		skin = gameObject;
		poop = gameObject.GetComponent <Animator> ();
		flyObj = gameObject.transform.Find ("fly").gameObject;
		fly = flyObj.GetComponent<Animator> ();
		flyS = flyObj.GetComponent<SpriteRenderer> ();
		flyObj.SetActive (false); 
		// Starting inactive keeps the object hidden until goPoop activates it.
		skin.SetActive (false); 
	}
	public void goPoop(float _x, float _y){
		skin.SetActive (true); 
		gameObject.transform.position = new Vector2 (_x, _y);
		poop.Play ("DownGo",-1,0);
		status = 1;
		flyTime = 0;
		myS = 0;
		isLife = true;
		isDown = false; 
	}
	public void goFly(){
		flyObj.SetActive (true); 
	}
	public void flyShow(){
		myS += 0.05f;
		if (myS >= 1) {
			status = 4;
		}
		flyS.color = new Color (1, 1, 1, myS);
	}
	public void endPoop(){
		poop.Play ("Stay", -1, 0);
		flyObj.SetActive (false); 
		skin.SetActive (false); 
		isLife = false;
	}
	public float getNtime(){
		return poop.GetCurrentAnimatorStateInfo (0).normalizedTime;
	}
}
