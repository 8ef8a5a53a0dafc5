// Stand-in for the leaderboard service's SDK (GooglePlayGames): activation and the UI calls are
// logged; scores and achievements go through the Social stand-in.
namespace GooglePlayGames.BasicApi
{
    public class EventsClient
    {
        public void IncrementEvent(string eventId, uint stepsToIncrement) { UnityEngine.Debug.Log("PlayGames: event " + eventId + " +" + stepsToIncrement); }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public BasicApi.EventsClient Events { get; } = new BasicApi.EventsClient();

        public static PlayGamesPlatform Activate()
        {
            UnityEngine.Debug.Log("PlayGames: activated");
            return Instance;
        }

        public void ShowLeaderboardUI() { UnityEngine.Debug.Log("PlayGames: leaderboards UI"); }

        public void ShowLeaderboardUI(string leaderboardId) { UnityEngine.Debug.Log("PlayGames: leaderboard UI " + leaderboardId); }
    }
}
