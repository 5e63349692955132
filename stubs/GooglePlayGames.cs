// Stand-in for the Google Play Games sign-in and achievements service: not the service, only
// the calls the achievements script makes. It signs in a local player, answering on the next
// frame as a real sign-in answers later, and prints one line for each achievement report.
using System;
using UnityEngine;

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static PlayGamesPlatform Instance = new PlayGamesPlatform ();

		public void Authenticate (Action<bool> callback) {
			Host.Later (() => callback (true));
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Console.WriteLine ("achievement " + achievementID + (progress >= 100 ? " unlocked" : " at " + progress + "%"));
			callback (true);
		}

		public void IncrementAchievement (string achievementID, int steps, Action<bool> callback) {
			Console.WriteLine ("achievement " + achievementID + " +" + steps + " steps");
			callback (true);
		}
	}
}
