/*
 * Fades the bg1_1 sprite from opaque to transparent over 10 seconds, using a coroutine started in
 * Start.
 */
using UnityEngine;
using System.Collections;
public class Menu : MonoBehaviour {
	private float dx,dx2,myTime,result;
	private SpriteRenderer bgTexture;
	void Start () {
		bgTexture = GameObject.Find ("bg1_1").GetComponent <SpriteRenderer> ();

		print ("go");
		StartCoroutine (FadeOut (1,0, 10));

	}


	IEnumerator FadeOut(float alphaStart, float alphaFinish, float time){
		float elapsedTime = 0;
		bgTexture.color = new Color (1, 1, 1, alphaStart);

		print ("start");

		// Alpha is lerped by the elapsed fraction once per frame; for example, 5 of 10 seconds
		// gives 0.5.
		while (elapsedTime < time){
			bgTexture.color = new Color(1, 1, 1, Mathf.Lerp(alphaStart, alphaFinish, (elapsedTime/time)));
			elapsedTime += Time.deltaTime;

			yield return new WaitForEndOfFrame();
		}

	}


}
