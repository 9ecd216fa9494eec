// Stand-ins for Unity's UI text, scene loading and social API, for Unity Ads (UnityEngine.Advertisements)
// and for Google Play Games (GooglePlayGames): no ad network or sign-in server is reached.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.UI {
	public class Text : Component {
		string shown = "";

		public string text {
			get => shown;
			set {
				if (value != shown) World.output("text " + name + ": " + value);
				shown = value;
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) {
			World.pendingScene = sceneName;
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine {
	public static class Social {
		public static ISocialPlatform Active;
		public static ILocalUser localUser => Active.localUser;

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Active.ReportScore(score, board, callback);
		}

		public static void ShowLeaderboardUI() {
			Active.ShowLeaderboardUI();
		}
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool isInitialized;
		public static bool fill = Environment.GetEnvironmentVariable("ADS_FILL") != "off";

		public static void Initialize(string gameId, bool testMode) {
			isInitialized = true;
		}

		public static bool IsReady(string placementId) => fill;

		/// <summary>
		/// Always reports Finished one second later, whereas Unity Ads can also report Skipped or
		/// Failed.
		/// </summary>
		public static void Show(string placementId, ShowOptions options) {
			World.output("ad: " + placementId);
			World.Later(1, () => options.resultCallback(ShowResult.Finished));
		}
	}
}

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		Dictionary<string, long> best = new Dictionary<string, long>();
		public ILocalUser localUser => this;

		public static void Activate() {
			Social.Active = new PlayGamesPlatform();
		}

		/// <summary>
		/// Always succeeds at once; a real sign-in can fail and answers later.
		/// </summary>
		public void Authenticate(Action<bool> callback) {
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			best[board] = Math.Max(score, best.GetValueOrDefault(board));
			callback(true);
		}

		public void ShowLeaderboardUI() {
			World.output("leaderboard:" + (best.Count == 0 ? " no scores" : ""));
			foreach (var b in best) World.output("  " + b.Key + " " + b.Value);
		}
	}
}

namespace GooglePlayGames.BasicApi {
	// GoogleS imports this namespace; the scripts call nothing in it.
	public enum SignInStatus { Success }
}
