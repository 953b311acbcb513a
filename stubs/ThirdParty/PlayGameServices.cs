// Stand-in for the Prime31 Play Game Services plug-in and the sign-in service behind it (not the
// service): it signs in on this machine, reports the data reloads that follow, and records and logs
// the scores and achievements it is given. A test may make the next sign-in fail.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GPGManager
	{
		public static event Action<string> reloadDataForKeySucceededEvent;
		public static event Action userSignedOutEvent;
		public static event Action<string> authenticationFailedEvent;

		internal static void Reloaded(string key) { if (reloadDataForKeySucceededEvent != null) reloadDataForKeySucceededEvent(key); }
		internal static void SignedOut() { if (userSignedOutEvent != null) userSignedOutEvent(); }
		internal static void Failed(string error) { if (authenticationFailedEvent != null) authenticationFailedEvent(error); }
	}

	public static class PlayGameServices
	{
		static bool signedIn;

		/// <summary>When set, the next sign-in fails with this error.</summary>
		public static string nextSignInError;
		public static readonly List<string> achievements = new List<string>();
		public static readonly List<KeyValuePair<string, long>> scores = new List<KeyValuePair<string, long>>();

		public static bool isSignedIn() { return signedIn; }

		public static void authenticate()
		{
			if (nextSignInError != null) {
				string error = nextSignInError;
				nextSignInError = null;
				GPGManager.Failed(error);
				return;
			}
			signedIn = true;
			Debug.Log("PlayGameServices: signed in");
			GPGManager.Reloaded("Achievement");
			GPGManager.Reloaded("Leaderboard");
		}

		public static void signOut()
		{
			signedIn = false;
			GPGManager.SignedOut();
		}

		public static void showLeaderboards() { Debug.Log("PlayGameServices: leaderboards shown"); }
		public static void showAchievements() { Debug.Log("PlayGameServices: achievements shown"); }

		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			scores.Add(new KeyValuePair<string, long>(leaderboardId, score));
			Debug.Log("PlayGameServices: score " + score + " to " + leaderboardId);
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			achievements.Add(achievementId);
			Debug.Log("PlayGameServices: achievement " + achievementId);
		}
	}
}
