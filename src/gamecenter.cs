/*
 * Wraps Play Game Services. It signs in silently on Awake, opens the achievement and leaderboard
 * screens, unlocks achievements and submits scores. Each ID is picked first by deviceType, then by
 * the caller's index. After a score is submitted, the loaded rank fills rank, totalplayer and
 * rankloaded, and the static onwakeupstats event then fires.
 */
using UnityEngine;
using System;
public class gamecenter : MonoBehaviour
{
	private static gamecenter _ins;
	public static event wakeupstats onwakeupstats;
	[Serializable]
	public class leaderboarddata
	{
		[HideInInspector]
		public string name;
		public string[] gcid;
	}
	[Serializable]
	public class achievementdata
	{
		[HideInInspector]
		public string name;
		public string[] gcid;
	}
	public leaderboarddata[] leaderboards;
	public achievementdata[] achievements;
	/// <summary>
	/// Stays 0 except on Android, where it is 1. It selects the entry in leaderboards and
	/// achievements.
	/// </summary>
	public int deviceType = 0;
	public int rank;
	public int totalplayer;
	public bool rankloaded;
	public delegate void wakeupstats ();
	public static gamecenter ins { 
		get { 
			if (_ins == null) {
				_ins = FindObjectOfType<gamecenter> ();
			}
			return _ins;
		}
	}

	// Use this for initialization
	void Awake ()
	{
		if (_ins == null) {
			_ins = this;
		}
		if (Application.platform == RuntimePlatform.Android) {
			deviceType = 1;
		}
		Prime31.PlayGameServices.attemptSilentAuthentication ();
	}

	public void achs ()
	{
		Prime31.PlayGameServices.showAchievements ();
	}

	public void ldbs ()
	{
		Prime31.PlayGameServices.showLeaderboards ();
	}

	public void registerachievement (int val)
	{
		// For example, on Android registerachievement(2) unlocks achievements[1].gcid[2].
		Prime31.PlayGameServices.unlockAchievement (achievements [deviceType].gcid [val], true);
	}

	public void registerleaderboard (int val, int score)
	{

		Prime31.PlayGameServices.submitScore (leaderboards [deviceType].gcid [val], score, string.Empty);
		// Then asks for the player's rank on that leaderboard, which rankbar shows.
		Prime31.PlayGameServices.loadPlayerRank (leaderboards [deviceType].gcid [val], rankloadedevent);
	}

	void rankloadedevent (int currank, int total)
	{
		rank = currank;
		totalplayer = total;
		rankloaded = true;
		// The check skips the call when no listener has subscribed.
		if (onwakeupstats != null)
			onwakeupstats ();
	}

}
