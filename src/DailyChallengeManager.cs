/*
 * Enables only the daily-challenge button for the current local weekday and stores that day's
 * leaderboard ID string, race category and description. StartRace later hands these to GameManager
 * and the message box. Start disables every button before CheckToday picks one, and the day is
 * read only then, so a session running past midnight keeps the earlier day.
 */
using UnityEngine;
using UnityEngine.UI;


public class DailyChallengeManager : MonoBehaviour {
    /// <summary>
    /// Indexed Monday = 0 through Sunday = 6, unlike DayOfWeek, where Sunday is 0. It needs at
    /// least seven entries or CheckToday throws on the higher days.
    /// </summary>
    public Button[] DailyButtons;
    private RaceCategory _Category;
    private string LeaderID;
    private string message;
	// Use this for initialization
	void Start () 
    {
        foreach (Button _button in DailyButtons) 
        {
            _button.interactable = false;
        }
        CheckToday();
	}

    void CheckToday() 
    {
        // Uses local time: on a Wednesday, for example, DailyButtons[2] is enabled and the
        // category is Time.
        switch (System.DateTime.Now.DayOfWeek)
        {
            case System.DayOfWeek.Monday:
                DailyButtons[0].interactable = true;
                LeaderID = "LEADERBOARD_ID_MONDAY";
                _Category = RaceCategory.Distance;
                message = "MONDAY CHALLENGE \n\nTake your 4x4 to the max and reach as far as possible on this hilly terrain.";
                break;
            case System.DayOfWeek.Tuesday:
                DailyButtons[1].interactable = true;
                LeaderID = "LEADERBOARD_ID_TUESDAY";
                _Category = RaceCategory.Point;
                message = "TUESDAY CHALLENGE \n\nThink Big! Fly High! Perform Tricks and Score Higher than the competition";
                break;
            case System.DayOfWeek.Wednesday:
                DailyButtons[2].interactable = true;
                LeaderID = "LEADERBOARD_ID_WEDNESDAY";
                _Category = RaceCategory.Time;
                message = "WEDNESDAY CHALLENGE \n\nGo all out and reach the finish line faster than everyone else";
                break;
            case System.DayOfWeek.Thursday:
                DailyButtons[3].interactable = true;
                LeaderID = "LEADERBOARD_ID_THURSDAY";
                _Category = RaceCategory.Distance;
                message = "THURSDAY CHALLENGE \n\nTake your 4x4 to the max and reach as far as possible on this hilly terrain.";
                break;
            case System.DayOfWeek.Friday:
                DailyButtons[4].interactable = true;
                LeaderID = "LEADERBOARD_ID_FRIDAY";
                _Category = RaceCategory.Time;
                message = "FRIDAY CHALLENGE \n\nGo all out and reach the finish line faster than everyone else";
                break;
            case System.DayOfWeek.Saturday:
                DailyButtons[5].interactable = true;
                LeaderID = "LEADERBOARD_ID_SATURDAY";
                _Category = RaceCategory.Distance;
                message = "SATURDAY CHALLENGE \n\nTake your 4x4 to the max and reach as far as possible on this hilly terrain.";
                break;
            case System.DayOfWeek.Sunday:
                DailyButtons[6].interactable = true;
                LeaderID = "LEADERBOARD_ID_SUNDAY";
                _Category = RaceCategory.Point;
                message = "SUNDAY CHALLENGE \n\nThink Big! Fly High! Perform Tricks and Score Higher than the competition";
                break;
            // DayOfWeek has exactly the seven cases above, so this branch would leave all three
            // fields at their defaults.
            default:
                break;
        }
    }
    /// <summary>
    /// Sends whatever CheckToday stored; before Start has run, LeaderID and message are still null.
    /// </summary>
    public void StartRace() {
        GameManager.Instance._LeaderboardId = LeaderID;
        Message.Instance.ShowDailyChallengeMessage(message, MessageboxCase.DailyChallenge,_Category);
    }

}
