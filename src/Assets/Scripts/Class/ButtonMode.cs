/*
 * Gives press feedback by shrinking the object to 95% on mouse down and restoring full scale on
 * release or when the pointer leaves.
 */
using UnityEngine;

public class ButtonMode : MonoBehaviour {
	Vector3 state1;
	Vector3 state2;
	
	private void Start(){
		state1=new Vector3(1,1,0);
		state2=new Vector3(0.95f,0.95f,0);
	}
	
	private void OnMouseExit(){
		gameObject.transform.localScale=state1;
	}
	
	private void OnMouseDown(){
		gameObject.transform.localScale=state2;
	}
	
	private void OnMouseUp(){
		gameObject.transform.localScale=state1;
	}
}
