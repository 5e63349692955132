using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Signs the player in to Google Play Games and reports the achievements that GameManager checks.
/// It sits on the same object as GameManager, which reads signedIn before every report.
/// </summary>
public class AchievementsAndLeaderboardScript : MonoBehaviour {

	public bool signedIn = false;

	void Start () {
		PlayGamesPlatform.Instance.Authenticate ((bool success) => {
			signedIn = success;
		});
	}

	/// <summary>
	/// Unlocks a standard achievement.
	/// </summary>
	public void AchiComplete (string achiID) {
		PlayGamesPlatform.Instance.ReportProgress (achiID, 100.0, (bool success) => { });
	}

	/// <summary>
	/// Adds steps to an incremental achievement.
	/// </summary>
	public void AchiIncrement (string achiID, int steps) {
		PlayGamesPlatform.Instance.IncrementAchievement (achiID, steps, (bool success) => { });
	}
}
