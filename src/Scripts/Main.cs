/*
 * Holds global game state in static fields. On its first call it also caps the frame rate and
 * records the camera's visible world bounds. It adds AddMany extension methods for appending
 * several items to a List at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public static class Main{ 
	public static float rCornerX, lCornerX,upCornerY, downCornerY;
	public static int location = 1;
	public static int timeAds = 0;
	public static int nOfDeath = 0;
	public static int gameMode = 1;
	public static int toChose = 0;
	public static bool soundsAdded = false;
	public static bool init = false;
	public static bool initSaveDone = false;
	public static int firstAds = 2;
	public static bool testMode = false; 
	public static void initMain(){
		// Because of the init flag, later calls do nothing, so the corner values come from
		// whichever camera was main at the first call.
		if (!init) {
			init = true;
			QualitySettings.vSyncCount = 0;
			Application.targetFrameRate = 30;
			rCornerX = Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width, Screen.height)).x;
			lCornerX = Camera.main.ScreenToWorldPoint (new Vector2 (0, Screen.height)).x;
			upCornerY = Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width, Screen.height)).y;
			downCornerY = Camera.main.ScreenToWorldPoint (new Vector2 (Screen.width, 0)).y;
		}
	}

	public static void AddMany<T>(this List<T> list, params T[] elements) {
		list.AddRange (elements);
	}
	public static void AddMany<T>(this List<T> list, List<T> elements) {
		list.AddRange (elements);
	}
}
