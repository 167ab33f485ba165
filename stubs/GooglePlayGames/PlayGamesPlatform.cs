// Stand-in for the Play Games sign-in and leaderboard service: Activate makes it Social.Active, and
// showing a leaderboard is a log line.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Activate()
        {
            PlayGamesPlatform platform = new PlayGamesPlatform();
            Social.Active = platform;
            return platform;
        }

        public void ShowLeaderboardUI(string leaderboardId) { Debug.Log("PlayGames: leaderboard " + leaderboardId); }
    }
}
