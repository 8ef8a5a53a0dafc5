/*
 * Drives the running game through Session's text commands and checks its economy and race rules
 * against the values the game stores. Each test gets a fresh save, buys a truck through the shop
 * commands where it needs one, and sets balances with SaveCoins so the game reads them back. It
 * then issues calls, clicks and waits, and reads results from on-screen Text components or
 * DataController data.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The rules the jobs rest on: prices and levels, fees, goals and outcomes.</summary>
public class RuleTests : Session
{
    [Fact]
    public void ShopRefusesShortPaymentsChargesTheNextLevelAndStopsEachPartAtItsTop()
    {
        BuyTruck(1);
        Run("call UIController.OpenShopItem EnginePanel");
        SaveCoins(100);
        // With only 100 coins the first engine level is refused, so both the balance and
        // highest_Engine must stay as they were.
        Run("call ShopInventory.UpgradeItemLevel");
        Assert.Equal("You dont have sufficient Points", Text("Msg"));
        Assert.Equal((100, 0), (Coins, Selected.highest_Engine));

        // A large balance, so the loop below tests prices and levels rather than refusals.
        SaveCoins(100000000);
        var parts = new[] { ("Engine", UpgradeCost.EnginePrice), ("Turbo", UpgradeCost.TurboPrice), ("DriveTrain", UpgradeCost.DriveTrainPrice), ("Suspensions", UpgradeCost.SuspensionPrice), ("Controls", UpgradeCost.ControlPrice) };
        foreach ((string part, int[] prices) in parts)
        {
            // A part with five prices has a top of 4, so the loop buys four levels charging
            // prices[0] to prices[3], and the fifth attempt is refused.
            int top = prices.Length - 1;
            Run("call UIController.OpenShopItem " + part + "Panel");
            for (int level = 0; level < top; level++)
            {
                int coins = Coins;
                Run("call ShopInventory.UpgradeItemLevel");
                // Turbo's first level is paid through the in-app purchase button rather than
                // coins, so its expected coin charge is zero.
                if (level == 0 && part == "Turbo")
                {
                    Run("click WaterIAPButton");
                    UnityPurchasing.TestPurchase("bluerazerturbodhc");
                }
                Assert.Equal(coins - (level == 0 && part == "Turbo" ? 0 : prices[level]), Coins);
                // After buying level L the label shows the price of level L+1, or "Upgraded" once
                // L+1 reaches the top.
                Assert.Equal(level + 1 < top ? prices[level + 1].ToString() : "Upgraded", Text("_PriceValue"));
            }
            Run("call ShopInventory.UpgradeItemLevel");
            Assert.Equal("This Item is fully Upgraded", Text("Msg"));
            // Stepping top+1 times, one more than the range, checks that the level display stops
            // at top; the downward loop checks it stops at 0.
            for (int step = 0; step <= top; step++) Run("call ShopInventory.PowerLevelUpdate true");
            Assert.Equal(top + "/" + top, Text("LevelText"));
            for (int step = 0; step <= top; step++) Run("call ShopInventory.PowerLevelUpdate false");
            Assert.Equal("0/" + top, Text("LevelText"));
        }
        Assert.Equal((180, 195), (Selected._power1, Selected._power2));
    }

    [Fact]
    public void TruckShopRefusesATruckTooDearAndPaysEachLevelsReward()
    {
        // A negative balance makes truck 2 unaffordable, so it stays unbought and FirstTruckBuy
        // reports false.
        SaveCoins(-30000);
        BuyTruck(2);
        Assert.Equal("You dont have enough coins to buy this truck", Text("Msg"));
        Assert.False(DataController.Instance.Get_Data().Single(t => t._TruckId == 2)._isbuy);
        Assert.False(TruckShop.Instance.FirstTruckBuy());

        SaveCoins(0);
        TruckShop.Instance.isRewardTime = true;
        // XP is level times 1000; levels 1, 4 and 20 pay 1000, 1250 and 1500, while levels 2 and 0
        // pay nothing.
        foreach ((int level, int reward) in new[] { (1, 1000), (4, 1250), (2, 0), (20, 1500), (0, 0) })
        {
            int coins = Coins;
            DataController.Instance.PlayerXP = level * 1000;
            Run("call TruckShop.CheckPlayerXP");
            Assert.Equal(coins + reward, Coins);
        }
        // Once these checks have run, truck 3 is expected to be marked bought.
        Assert.True(DataController.Instance.Get_Data().Single(t => t._TruckId == 3)._isbuy);
    }

    [Fact]
    public void FeesAreChargedOnlyForPreparedRacesAndCareersNeedTheCoins()
    {
        BuyTruck(1);
        int coins = Coins;
        // Play reaches the race scene (build index 2) without a fee, while race 3 entered through
        // StartTheRace and RaceYes costs 2750.
        Run("call GameManager.Play", "wait 2");
        Assert.True(Racing);
        Assert.Equal(coins, Coins);
        Run("call GamePlayController.ExitGame", "call GameManager.StartTheRace 3", "click RaceYes", "wait 2");
        Assert.True(Racing);
        Assert.Equal(coins - 2750, Coins);
        Run("call GamePlayController.ExitGame");

        SaveCoins(100);
        // With 100 coins, career 1 is refused and the race scene never loads.
        Run("call CareerManager.GetCareerInfo 1", "call GameManager.PlayCareer", "wait 2");
        Assert.False(Racing);
        Assert.Equal("You dont have sufficient Points", Text("Msg"));
    }

    /// <summary>
    /// Runs the start commands, waits for the race scene, reads the goal and goal time, then exits
    /// so the next mode can start.
    /// </summary>
    static (int, float) RaceGoal(params string[] start)
    {
        Run(start);
        Run("wait 2");
        (int, float) goal = (GamePlayController.Instance.GOAL, GamePlayController.Instance.GoalTime);
        Run("call GamePlayController.ExitGame");
        return goal;
    }

    [Fact]
    public void EachModeSetsItsGoalAndTheTruckItsGrip()
    {
        BuyTruck(1);
        Assert.Equal((1000, 45f), RaceGoal("call GameManager.StartTheRace 3", "click RaceYes"));
        Assert.Equal((2000, 28f), RaceGoal("call CareerManager.GetCareerInfo 3", "call GameManager.PlayCareer"));
        Assert.Equal((5000, 20f), RaceGoal("call CareerManager.GetCareerInfo 10", "call GameManager.PlayCareer"));
        // The Point and Distance day modes use 100000000 as their goal; only that value is
        // checked.
        Assert.Equal(100000000, RaceGoal("call GameManager.DayPlay Point").Item1);
        Assert.Equal(100000000, RaceGoal("call GameManager.DayPlay Distance").Item1);
        Assert.Equal((2000, 1f), RaceGoal("call GameManager.DayPlay Time"));

        DataController.Instance.Data_Set(1, 0, 0, 3, 0, 10);
        Run("call GameManager.StartQuickRace", "click RaceYes", "wait 2");
        // A precision of 4 compares the friction value to four decimal places.
        Assert.Equal(0.7f, GamePlayController.Instance._WC[0].forwardFriction.extremumSlip, 4);
        Assert.Equal(48000f, GamePlayController.Instance._WC[3].suspensionSpring.spring);
    }

    /// <summary>
    /// Clicks Continue after reading so the result screen is closed before the next race starts.
    /// </summary>
    static string Outcome(string start, params string[] play)
    {
        Run(start, "click RaceYes", "wait 2");
        Run(play);
        string outcome = Text("ResultText") + " " + Text("GoalText");
        Run("click ContinueButton");
        return outcome;
    }

    [Fact]
    public void RacesEndByFuelTimePointsOrGoalAsTheirModeSays()
    {
        BuyTruck(1);
        Assert.Equal("Result:Failed Out of Fuel", Outcome("call GameManager.StartTheRace 1", "wait 51"));
        // Race 3 fails after 46 seconds, one past its 45-second goal time.
        Assert.Equal("Result:Failed Time Up", Outcome("call GameManager.StartTheRace 3", "wait 46"));
        Assert.StartsWith("Result Success Time: 1", Outcome("call GameManager.StartTheRace 3", "wait 10", "drive 1000"));
        Run("call GameManager.StartTheRace 2", "click RaceYes", "wait 2");
        // Ten and a half seconds of airtime completes race 2's point goal.
        Fly(10.5f);
        Assert.Equal(("Result Success", "Point Achieved"), (Text("ResultText"), Text("Title")));
        Run("click ContinueButton");

        int coins = Coins;
        Assert.Equal("Result Success Distance: 3000", Outcome("call GameManager.StartTheRace 15", "drive 3000", "wait 140"));
        // Race 15 costs 3800 to enter and pays 7400 on success, a net gain of 3600.
        Assert.Equal(coins - 3800 + 7400, Coins);
        coins = Coins;
        Run("call GameManager.DayPlay Distance", "wait 2", "drive 300", "wait 51");
        Assert.Equal(("Result Success", "Distance Achieved"), (Text("ResultText"), Text("Title")));
        Run("click ContinueButton");
        Assert.Equal(coins + 500, Coins);
        Run("call GameManager.DayPlay Time", "wait 2", "wait 51");
        Assert.Equal("Result:Failed", Text("ResultText"));
    }

    [Fact]
    public void TrackPathCounterCyclesAcrossARestart()
    {
        BuyTruck(1);
        // Reading pathNumber after each quick race gives 1, 2, 0, 1, so the counter carries over
        // the saved value across Restart and wraps after 2.
        var paths = new int[4];
        for (int race = 0; race < 4; race++)
        {
            if (race == 2) Restart();
            Run("call GameManager.StartQuickRace", "click RaceYes", "wait 2");
            paths[race] = PlayerPrefs.GetInt("pathNumber");
            Assert.True(TrackManager.Instance.Tracks[paths[race]].activeSelf);
            Run("call GamePlayController.ExitGame");
        }
        Assert.Equal(new[] { 1, 2, 0, 1 }, paths);
    }
}
