/*
 * Shows Unity Ads between rounds. Start initializes the service and renames this object gameAds so
 * Game can find it, and Game hands itself over through setLINK. showAds pauses Game and shows this
 * sprite as an overlay. HandleShowResult lifts both when an ad ends, while a not-ready ad sets
 * ADSfail so Game's own timer lifts the pause.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsGame : MonoBehaviour {
	ShowOptions options;

	private Game _game;

	public GameObject skin;

	private bool isReward=false;//стоим на обычной

	private string typeVideo;

	private string gameId = "YOUR_GAME_ID";

	void Start () {
		Advertisement.Initialize(gameId,false);

		skin=gameObject;
		skin.GetComponent<SpriteRenderer>().enabled=false;
		this.gameObject.name="gameAds";
	}

	public void setLINK(Game g){
		_game = g;
	}

	public void showAds(){
		if (Advertisement.isInitialized) {
			// Alternates on each initialized call, starting with video; the flag flips even when
			// the chosen placement is not ready.
			if (isReward) {
				typeVideo="rewardedVideo";
			} else {
				typeVideo="video";
			}
			
			isReward=!isReward;
			
			if (Advertisement.IsReady(typeVideo)) {
				options=new ShowOptions();
				options.resultCallback=HandleShowResult;
				
				Advertisement.Show(typeVideo,options);
				
				_game.pauseForADS=true;
				_game.ADSfail=false;

				skin.GetComponent<SpriteRenderer>().enabled=true;
			} else {
				//реклама не загрузилась
				skin.GetComponent<SpriteRenderer>().enabled=true;
				_game.pauseForADS=true;
				_game.ADSfail=true;
				_game.ADSfail_time=0;
			}
		} else {
			Advertisement.Initialize(gameId,false);
		}
	}

	private void HandleShowResult(ShowResult result){
		if (result == ShowResult.Finished) {
			_game.pauseForADS=false;
			skin.GetComponent<SpriteRenderer>().enabled=false;
			
		} else if (result == ShowResult.Skipped) {
			_game.pauseForADS=false;
			skin.GetComponent<SpriteRenderer>().enabled=false;
			
		} else if (result == ShowResult.Failed) {
			_game.pauseForADS=false;
			skin.GetComponent<SpriteRenderer>().enabled=false;	
		}		
	}	
}
