/*
 * Wraps the cow's body and three alternative tail sprites, of which only one renders at a time.
 * Poop actions play a clip on the plain tail and choose which sprite shows, and the plain tail's
 * normalized animation time can be read back.
 */
using UnityEngine;

public class Cow : MonoBehaviour {
	public GameObject skin, skinTail1, skinTail2, skinTail3;
	private Animator cow,tail,tail2,tail3;
	public bool tailIsUp;
	public void init(){
		skin = gameObject;
		cow = gameObject.transform.Find ("cowBody").gameObject.GetComponent<Animator>();
		skinTail1 = gameObject.transform.Find ("cowTail").gameObject;
		skinTail2 = gameObject.transform.Find ("cowTailRun").gameObject;
		skinTail3 = gameObject.transform.Find ("cowTailUp").gameObject;
		tail = gameObject.transform.Find ("cowTail").gameObject.GetComponent<Animator>();
		tail2 = gameObject.transform.Find ("cowTailRun").gameObject.GetComponent<Animator>();
		tail3 = gameObject.transform.Find ("cowTailUp").gameObject.GetComponent<Animator>();
		// The cow starts with the running tail showing.
		setTail (2); 
	}
	/// <summary>
	/// The plain tail Animator is left out here, so its Prepare, Go and Stay clips keep normal
	/// speed.
	/// </summary>
	public void setSpeed(float n){
		cow.speed  =n;
		tail2.speed  =n;
		tail3.speed = n;
	}
	public void setTail(int n){
		if (n == 1) {
			skinTail1.GetComponent<SpriteRenderer> ().enabled = true;
			skinTail2.GetComponent<SpriteRenderer> ().enabled = false;
			skinTail3.GetComponent<SpriteRenderer> ().enabled = false;
		} else if (n == 2) {
			skinTail2.GetComponent<SpriteRenderer> ().enabled = true;
			skinTail1.GetComponent<SpriteRenderer> ().enabled = false;
			skinTail3.GetComponent<SpriteRenderer> ().enabled = false;
		} else { 
			skinTail3.GetComponent<SpriteRenderer> ().enabled = true;
			skinTail1.GetComponent<SpriteRenderer> ().enabled = false;
			skinTail2.GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

	public void setPoop(int n){
		if (n == 1) {
			tail.Play ("Prepare", -1, 0);
			setTail (1); 
		} else if (n == 2) {
			tail.Play ("Go", -1, 0);
			setTail (1);
		} else if (n == 3) {
			tail.Play ("Stay", -1, 0);
			setTail (2);
		} 
	}
	public float getNtime(){
		return tail.GetCurrentAnimatorStateInfo (0).normalizedTime;
	}
}
