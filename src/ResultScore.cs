/*
 * Builds the results panel each time it is enabled, reading race state from GamePlayController and
 * GUIController. Enabling it hides the fuel warning, the rpm gauge and the play buttons, and it
 * credits the coins collected, win or lose. A loss fills in the failure texts. A win plays a
 * cheer, saves a milestone, sets the goal text by race type, and then branches by game type to
 * post scores, unlock achievements, and record victory or career progress with a payout. While the
 * panel stays enabled, FixedUpdate zeroes acceleration on every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultScore : MonoBehaviour {
    public Text Title,GoalText, PayOutText, ResultText,CoinsCollectedText;
    public Button[] _Playbuttons;
    public Button LeaderBoardButton;
    

    /// <summary>
    /// Acceleration is forced back to zero on each physics step while results are shown.
    /// </summary>
    private void FixedUpdate()
    {
        GamePlayController.Instance.Acceleration = 0;
    }
    void OnEnable () {
        GUIController.Instance.FuelWarning.SetActive(false);
        GUIController.Instance.rpmNeedle.transform.parent.gameObject.SetActive(false);
        foreach (Button button in _Playbuttons) {
            button.gameObject.SetActive(false);
        }
        CoinsCollectedText.text = "Coins Collected: " + GUIController.Instance._ResultCoinValue;

        // Coins are credited before the success check, so a failed race still pays what was
        // collected.
        AddCoins(GUIController.Instance._ResultCoinValue);
        if (!GamePlayController.Instance.success) {
            Title.text = "GameOver";
            PayOutText.text = "Payout: 0";
            GoalText.text = GamePlayController.Instance.GameOverReason;
            ResultText.text = "Result:Failed";
            ResultText.color = Color.red;
        }
		else {
			SoundManager.Instance.PlaySoundFx(SoundManager.Instance._CrowdCheer);
			ResultText.text = "Result Success";
            ResultText.color = Color.green;
            // Every won race lets the truck shop pay the reward of a level it crosses.
            TruckShop.Instance.isRewardTime = true;
            DataController.Instance.SaveMileStones(1,(int) GUIController.Instance.Distance);
            // Catch races report distance the same way Distance races do. Any other type leaves
            // Title and GoalText as they were.
            switch (GamePlayController.Instance._raceType) {
            case RaceCategory.Time:
                Title.text = "Time Achieved";
                GoalText.text = "Time: "+GUIController.Instance.DistanceMeasured.text;
                break;
            case RaceCategory.Distance:
                Title.text = "Distance Achieved";
                GoalText.text = "Distance: "+GUIController.Instance.DistanceMeasured.text;
                break; 
            case RaceCategory.Point:
                Title.text = "Point Achieved";
                GoalText.text = GUIController.Instance.PointsAdd.text;
                break;
            case RaceCategory.Catch:
                Title.text = "Distance Achieved";
                GoalText.text = "Distance: "+GUIController.Instance.DistanceMeasured.text;
                break;
            default:
                break;
            }

            // Only single-race wins post to the leaderboards, unlock achievements and mark the
            // level as a victory.
            if (GameManager.Instance.gameType == GameCategory.Normal) {
                // Only the Rivalry race posts both points and distance scores.
                if (GamePlayController.Instance._rscName == RaceName.Rivalry) 
                {
                    PlayServices.Instance.ScorePost(GUIController.Instance.newpoints, "LEADERBOARD_POINTS_ID");
                    PlayServices.Instance.ScorePost((int)GUIController.Instance.Distance, "LEADERBOARD_DISTANCE_ID");
                }
                UnlockAchivements();
                GameManager.Instance.VictoryImage.SetActive(true);
                PayOutText.text = "Payout: "+GamePlayController.Instance.rsc.Payout;
                DataController.Instance.VictoryComplete(GameManager.Instance.LevelID);
            }
            else if (GameManager.Instance.gameType == GameCategory.Career) {
                // The career ID is the one CareerManager stored when that career's info was last
                // shown.
                PayOutText.text = "Payout: " + GamePlayController.Instance.crd.Award;
                DataController.Instance.UnlockCareer(CareerManager.Instance.CareerID);
            }
            else if (GameManager.Instance.gameType == GameCategory.Daily) {
                LeaderBoardButton.gameObject.SetActive(true);

                // The daily payout text is a fixed 500 for Time, Point and Distance. Any other
                // race type posts no score and leaves PayOutText unchanged.
                switch (GamePlayController.Instance._raceType)
                {
                    case RaceCategory.Time:
                        PayOutText.text = "Payout: " + 500;
                        Debug.Log((int)GUIController.Instance.RaceTimeCounter);
                        // The int cast truncates the timer, so 83.9 is posted as 83.
                        PlayServices.Instance.ScorePost((int)GUIController.Instance.RaceTimeCounter, GameManager.Instance._LeaderboardId);
                        break;
                    case RaceCategory.Point:
                        PayOutText.text = "Payout: " + 500;
                        Debug.Log(GUIController.Instance.newpoints);
                        PlayServices.Instance.ScorePost(GUIController.Instance.newpoints, GameManager.Instance._LeaderboardId);

                        break;
                    case RaceCategory.Distance:
                        PayOutText.text = "Payout: " + 500;
                        Debug.Log((int)GUIController.Instance.Distance);
                        PlayServices.Instance.ScorePost((int)GUIController.Instance.Distance,GameManager.Instance._LeaderboardId);

                        break;
                    default:
                        break;
                }

            }
        }
    }
    public void AddCoins(int _coins)
    {
       ShopInventory.Instance.AddAmount(_coins);
    }
    /// <summary>
    /// Opens the same leaderboard ID that daily wins post their scores to.
    /// </summary>
    public void ShowDailyLeaderBoard() {
        Debug.Log(GameManager.Instance._LeaderboardId);
        PlayServices.Instance.LeaderBoard_Click( GameManager.Instance._LeaderboardId);
    }

    public void UnlockAchivements() {
        // The checks are independent rather than else-if, so one result can post several
        // achievements. A distance of 6000 posts both the 1100 and the 5000 achievements, and
        // 22000 points posts both the 10000 and the 20000 ones. The tests are strict, so exactly
        // 5000 does not pass the 5000 check.
        if ((int)GUIController.Instance.Distance > 1100) {
            PlayServices.Instance.PostAchievement("ACHIEVEMENT_DISTANCE_1100_ID");
        }
        if ((int)GUIController.Instance.Distance > 5000) {
            PlayServices.Instance.PostAchievement("ACHIEVEMENT_DISTANCE_5000_ID");
        }
        if ((int)GUIController.Instance.Distance > 10000) {
            PlayServices.Instance.PostAchievement("ACHIEVEMENT_DISTANCE_10000_ID");
        }
        if (GUIController.Instance.newpoints > 10000) {
            PlayServices.Instance.PostAchievement("ACHIEVEMENT_POINTS_10000_ID");
        }
        if (GUIController.Instance.newpoints > 20000) {
            PlayServices.Instance.PostAchievement("ACHIEVEMENT_POINTS_20000_ID");
        }
        if (GUIController.Instance.newpoints > 25000) {
            PlayServices.Instance.PostAchievement("ACHIEVEMENT_POINTS_25000_ID");
        }
    }

    public void ShowLeaders() {
        PlayServices.Instance.ShowLeaderBoard();
    }

}
