/*
 * Activates the Play Games platform and signs in through Unity's Social API when the object
 * starts, storing the result in isLife. Score reports and the leaderboard UI are skipped unless
 * that sign-in succeeded.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

public class GoogleS : MonoBehaviour{
	public bool isLife = false;
	private const string leaderB = "LEADERBOARD_ID_PLACEHOLDER";
	private void Start () {
		// The object is renamed so other scripts can find it with
		// GameObject.Find("servicesGoogle").
		name = "servicesGoogle";
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
			if(success){
				isLife = true;
				print("LIFE");
			}else{
				isLife = false;
				print("FAIL INIT");
			}
		});
	}
	public void tryA(){
		Social.localUser.Authenticate ((bool success) => {
			if(success){
				isLife = true;
			}else{
				isLife = false;
			}
		});
	}
	public void setScore(long n){
		if (isLife) {
			Social.ReportScore (n, leaderB, (bool success) => {
				if(success){
					print("score: "+n);
				}else{
					print("fail score");
				}
			});
		}
	}
	public void showLeader(){
		if (isLife) {
			Social.ShowLeaderboardUI ();
		}
	}
}
