/*
 * xUnit tests, one for each job of the game, each played through the steps inherited from Session
 * (click, call, wait, drive, enter, slide, key, earn) and judged by the texts, coins, buttons and
 * saved data those steps leave behind. Several tests call Restart between steps to check what a
 * relaunch keeps. The purchasing stub declines every store purchase, so paid items are checked
 * only for their prompts and for an unchanged balance. Scores and achievement progress are read
 * back from Social's static collections, which last for the whole run rather than a single test.
 */
using System;
using System.Linq;
using TapjoyUnity;
using UnitySampleAssets.Utility;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, played through the start's scenes.</summary>
public class JobTests : Session
{
    [Fact]
    public void LaunchSeedsTheFirstSaveAndARestartKeepsIt()
    {
        Assert.True(Shown("MainMenuCanvas"));
        Assert.Equal("889999999", Text("Points"));
        DataController data = DataController.Instance;
        // Names and ids are compared as ordered sequences, so a seed that is reordered or
        // renumbered fails here.
        Assert.Equal(data.TruckName, data.Truck_data._data.Select(t => t._name));
        Assert.Equal(Enumerable.Range(1, 11), data.Truck_data._data.Select(t => t._TruckId));
        Assert.Equal(26, data.Result_Data._resultdata.Count(r => !r._iscomplete));
        Assert.Equal(16, data.GetCareerResult().Count);

        // URIButton pays 1500 (see the free-coins test), so after the relaunch the saved balance
        // must read 889999999 + 1500 = 890001499; a fresh seeding would show 889999999 again. The
        // counts must also still be 11 trucks and 26 results.
        Run("click URIButton");
        Restart();
        Assert.Equal("890001499", Text("Points"));
        Assert.Equal(11, DataController.Instance.Get_Data().Count);
        Assert.Equal(26, DataController.Instance.GetResult().Count);
    }

    [Fact]
    public void TruckShopSendsToTheShopFirstThenBuysAndSelects()
    {
        // With no truck owned, opening an upgrade panel only prompts the player; Yes then leads to
        // the truck list once 0.5 s have passed.
        Run("call UIController.OpenShopItem EnginePanel");
        Assert.Equal("Please go to shop and purchase a Truck", Text("Msg"));
        Run("click YesButton", "wait 0.5");
        Assert.True(Shown("TrucksContainer"));

        Run("call UIController.ShowTruckInfo 2");
        Assert.Equal("ROARING RED", Text("TruckName"));
        Assert.Equal("-26250", Text("_PriceValue"));
        Assert.Equal(175f, Get<Slider>("HPSlider").value);
        Assert.True(Shown("BuyButton"));
        // Truck 2's listed price is negative and the buy subtracts it: coins - (-26250) = coins +
        // 26250.
        int coins = Coins;
        Run("click BuyButton");
        Assert.Equal(coins + 26250, Coins);
        Assert.Equal(2, Selected._TruckId);
        Assert.True(Shown("SelectedButton"));

        // Once truck 1 is bought, truck 2 is still owned but its panel offers SelectButton rather
        // than SelectedButton; selecting it gives _TruckId 2 while SelectedTruckID reads 1, one
        // lower.
        Run("call UIController.ShowTruckInfo 1", "click BuyButton", "call UIController.ShowTruckInfo 2");
        Assert.True(Shown("SelectButton"));
        Run("click SelectButton");
        Assert.Equal(2, Selected._TruckId);
        Assert.Equal(1, TruckShop.Instance.SelectedTruckID);
    }

    [Fact]
    public void UpgradesBuyLevelsAndInstallThem()
    {
        BuyTruck(1);
        Run("call UIController.OpenShopItem EnginePanel");
        // LevelText reads installed/bought: it starts at 0/0, a buy makes it 0/1 and moves the
        // price to the next level's 25000, and an install makes it 1/1.
        Assert.Equal("0/0", Text("LevelText"));
        Assert.Equal("15000", Text("_PriceValue"));
        int coins = Coins;
        Run("call ShopInventory.UpgradeItemLevel");
        Assert.Equal(coins - 15000, Coins);
        Assert.Equal("0/1", Text("LevelText"));
        Assert.Equal("25000", Text("_PriceValue"));

        // Installing one engine level raises power1 from 180 to 181 and MaxRMP from 2600 to 2605;
        // uninstalling undoes both and leaves MinRMP at 700.
        Run("call ShopInventory.PowerLevelUpdate true");
        Assert.Equal("1/1", Text("LevelText"));
        Assert.Equal((1, 181, 2605), (Selected._Engine, Selected._power1, Selected._MaxRMP));
        Run("call ShopInventory.PowerLevelUpdate false");
        Assert.Equal((0, 180, 2600, 700), (Selected._Engine, Selected._power1, Selected._MaxRMP, Selected._MinRMP));

        // Turbo costs money: UpgradeItemLevel only asks for confirmation, and WaterIAPButton goes
        // to the store, which declines. Installing then finds no turbo level, so both values stay
        // 0.
        Run("call UIController.OpenShopItem TurboPanel");
        Assert.Equal("$1.99", Text("_PriceValue"));
        Run("call ShopInventory.UpgradeItemLevel");
        Assert.Equal("Are you sure you want to buy Turbo for $1.99", Text("Msg"));
        Run("click WaterIAPButton", "call ShopInventory.PowerLevelUpdate true");
        Assert.Equal((0, 0), (Selected.highest_Turbo, Selected._Turbo));
    }

    [Fact]
    public void CoinPacksGoToTheStoreWhichLeavesThemUnpaid()
    {
        int coins = Coins;
        // OpenPointsInfo i pairs a product id with its coin amount, for example index 2 gives
        // 193000coinsdhc and 193000. Each click must report no problem and leave that id in
        // kProductIDConsumable, and because the store declines, the balance is unchanged after all
        // five.
        var packs = new[] { ("38000coindhc", 38000), ("98000coinsdhc", 98000), ("193000coinsdhc", 193000), ("395000coinsdhc", 395000), ("1195000coinsdhc", 1195000) };
        for (int i = 0; i < packs.Length; i++)
        {
            Run("call UIController.OpenPointsInfo " + i);
            Assert.Equal(packs[i], (Message.Instance.PointsId, Message.Instance.amount));
            Assert.Null(Run("click IAPButton"));
            Assert.Equal(packs[i].Item1, IAPManager.kProductIDConsumable);
        }
        Assert.Equal(coins, Coins);
    }

    [Fact]
    public void FreeCoinsComeFromTheVideoTheLinkTheCheatAndTheOfferWall()
    {
        BuyTruck(1);
        // The video offer is expected after five quick races, each started and then exited, plus 5
        // s back on the menu.
        for (int race = 0; race < 5; race++)
            Run("call GameManager.StartQuickRace", "click RaceYes", "wait 2", "call GamePlayController.ExitGame");
        Run("wait 5");
        Assert.Equal("Watch a Video for 500 Pts", Text("Msg"));
        int coins = Coins;
        Run("click YesButton");
        Assert.Equal(coins + 500, Coins);

        // URIButton pays once: its 1500 brings the total to coins + 2000, after which the button
        // is hidden and a second click gets Run's 'is not shown' answer.
        Run("click URIButton");
        Assert.Equal(coins + 2000, Coins);
        Assert.Equal("URIButton is not shown", Run("click URIButton"));

        // CheatCoins pays nothing for its first seven calls; the eighth adds 1,000,000, taking the
        // balance from coins + 2000 to coins + 1002000.
        for (int tap = 0; tap < 7; tap++) Run("call AdManager.CheatCoins");
        Assert.Equal(coins + 2000, Coins);
        Run("call AdManager.CheatCoins");
        Assert.Equal(coins + 1002000, Coins);

        // OnContentShow is static, so the counter is removed before any assert that could fail and
        // leave it attached. One show uses up a placement's content, so two shows from two
        // OfferWall calls mean the second call had content of its own.
        int shows = 0;
        Action<TJPlacement> counted = placement => shows++;
        TJPlacement.OnContentShow += counted;
        Run("call TapJoyManager.OfferWall", "call TapJoyManager.OfferWall");
        TJPlacement.OnContentShow -= counted;
        Assert.True(Tapjoy.IsConnected);
        Assert.Equal("DCP_OfferWall", TapJoyManager.offerWallPlacement.GetName());
        Assert.Equal(2, shows);
        // coins + 1002250 is the cheat total plus the 250 just earned.
        Run("earn 250");
        Assert.Equal(coins + 1002250, Coins);
        Assert.Equal("Currency added", Text("Msg"));
    }

    [Fact]
    public void SingleRaceChargesTheFeePaysTheWinAndMarksTheVictory()
    {
        BuyTruck(1);
        // Race 1 is 1000 yards with a fee of 2500 and a payout of 5500. The fee is taken once the
        // race starts (coins - 2500) and the payout on Continue, for a net of coins + 3000, and
        // the win also gives 10 XP.
        Run("call UIController.RaceInfoPanelOpen 1");
        Assert.Equal(("1000 YARDS", "ENTRY FEE: 2500"), (Text("RaceNametxt"), Text("entryFee")));
        Assert.False(Shown("VictoryImage"));
        int coins = Coins;
        Run("call RaceInventory.StartRace", "click RaceYes", "wait 2");
        Assert.Equal(coins - 2500, Coins);

        Run("drive 1000");
        Assert.Equal(("Result Success", "Payout: 5500"), (Text("ResultText"), Text("PayOutText")));
        Run("click ContinueButton");
        Assert.False(Racing);
        Assert.Equal(coins + 3000, Coins);
        Assert.Equal(10, DataController.Instance.PlayerXP);
        Run("call UIController.RaceInfoPanelOpen 1");
        Assert.True(Shown("VictoryImage"));

        // A quick race started after the win leaves the balance at coins + 3000, so it charges no
        // entry fee.
        Run("call GameManager.StartQuickRace", "click RaceYes", "wait 2");
        Assert.True(Racing);
        Assert.Equal(coins + 3000, Coins);
    }

    [Fact]
    public void RacePlayHasPickupsAirtimeTrackPiecesThePlaneAndJumps()
    {
        BuyTruck(1);
        EnterRace(15);
        GUIController hud = GUIController.Instance;
        Run("enter CoinPickup Vehicle");
        Assert.Equal(50, hud._ResultCoinValue);
        Assert.False(Shown("CoinPickup"));
        // After 42 s of race time the fuel warning shows. A fuel pickup clears it and refills the
        // bar to 500, and the 499 to 500 range allows for a little use after the pickup.
        Run("wait 42");
        Assert.True(Shown("FuelWarning"));
        Run("enter FuelPickup Vehicle");
        Assert.False(Shown("FuelWarning"));
        Assert.Equal("500", Text("PointsAdd"));
        Assert.InRange(hud.Fuelbar.value, 499f, 500f);
        Assert.False(Shown("_Smoke"));
        // A boost shows _Smoke and raises the turbine's powerModifier from 1 to 2.5; 10 s later it
        // is back to 1.
        Run("enter BoostPickup Vehicle");
        Assert.True(Shown("_Smoke"));
        Assert.Equal(2.5f, hud.vehicle.GetComponent<CarController>().engine.turbine.powerModifier);
        Run("wait 10");
        Assert.Equal(1f, hud.vehicle.GetComponent<CarController>().engine.turbine.powerModifier);

        Fly(1f);
        Assert.Equal(1100, hud.newpoints);

        // Exactly one track piece is active at the start. Entering its trigger turns that
        // trigger's collider off, so a second entry fails, and afterwards exactly one piece of
        // Track1 is active.
        GameObject start = TrackManager.Instance.Tracks.Single(t => t.activeSelf);
        Run("enter " + start.name + "Trigger Vehicle");
        Assert.Equal(start.name + "Trigger's collider is off", Run("enter " + start.name + "Trigger Vehicle"));
        Assert.Single(TrackManager.Instance.Track1, t => t.activeSelf);

        // Two jumps in a row add only a single (5000, 10000, 0) to the velocity, so the second is
        // ignored; after 2 s a jump counts again and the total doubles.
        Vector3 before = hud.vehicle.GetComponent<Rigidbody>().velocity;
        Run("call GamePlayController.VehicleJump", "call GamePlayController.VehicleJump");
        Assert.Equal(before + new Vector3(5000, 10000, 0), hud.vehicle.GetComponent<Rigidbody>().velocity);
        Run("wait 2", "call GamePlayController.VehicleJump");
        Assert.Equal(before + new Vector3(10000, 20000, 0), hud.vehicle.GetComponent<Rigidbody>().velocity);

        // Moving the plane 3000 / 2.4 = 1250 units along x is enough for it to reach the goal and
        // end the race within 0.1 s.
        Game.Find("Plane").transform.position += new Vector3(3000f / 2.4f, 0f);
        Run("wait 0.1");
        Assert.Equal(("GameOver", "Plane Reached The Goal!"), (Text("Title"), Text("GoalText")));
    }

    [Fact]
    public void CareerChargesTheFeeAndAWinUnlocksTheNextCareerAndTheMaps()
    {
        BuyTruck(1);
        // Career 1 has a fee of 500, a payout of 5000 and a goal of 2000 yards. Winning it unlocks
        // Career2 and marks Completed1, for a net of coins + 4500.
        Run("click CareerButton", "call UIController.CareerInfoPanelOpen 1");
        Assert.True(Shown("RookieMap"));
        Assert.False(Get<Button>("Career2").interactable);
        Run("click Career1");
        Assert.Equal(("ENTRY FEE: 500", "PAYOUT: 5000", "GOAL: 2000 YARDS"), (Text("EntryFee"), Text("PayOut"), Text("GoalDesc")));
        int coins = Coins;
        Run("call GameManager.PlayCareer", "wait 2");
        Assert.Equal(coins - 500, Coins);
        Run("drive 2000", "click ContinueButton");
        Assert.Equal(coins + 4500, Coins);
        Run("call UIController.CareerInfoPanelOpen 1");
        Assert.True(Get<Button>("Career2").interactable);
        Assert.True(Shown("Completed1"));

        // Winning career 5 by flying unlocks the club map, and winning career 11 over 9500 yards
        // unlocks the pro map; after Restart both stay unlocked and the club map opens.
        Assert.False(Get<Button>("ClubMapButton").interactable);
        Run("call CareerManager.GetCareerInfo 5", "call GameManager.PlayCareer", "wait 2");
        Fly(14.5f);
        Run("click ContinueButton");
        Assert.True(Get<Button>("ClubMapButton").interactable);
        Assert.False(Get<Button>("ProMapButton").interactable);
        Run("call CareerManager.GetCareerInfo 11", "call GameManager.PlayCareer", "wait 2", "drive 9500", "click ContinueButton");
        Assert.True(Get<Button>("ProMapButton").interactable);

        Restart();
        Run("click CareerButton", "call UIController.CareerInfoPanelOpen 1", "click ClubMapButton");
        Assert.True(Shown("ClubMap"));
        Assert.True(Get<Button>("ProMapButton").interactable);
    }

    [Fact]
    public void DailyChallengeRunsTodaysRaceAndPostsItsScore()
    {
        // DayOfWeek counts from Sunday = 0, and adding 6 mod 7 makes Monday 0 to match days[]:
        // Sunday gives (0 + 6) % 7 = 6 and Wednesday gives (3 + 6) % 7 = 2.
        int today = ((int)DateTime.Now.DayOfWeek + 6) % 7;
        string[] days = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
        for (int day = 0; day < 7; day++)
            Assert.Equal(day == today, Get<Button>(days[day] + "Challenge").interactable);
        BuyTruck(1);
        Run("call UIController.FirstShopMenuTransform DailyContainer", "click " + days[today] + "Challenge");
        Assert.StartsWith(days[today].ToUpper() + " CHALLENGE", Text("Msg"));
        Run("click YesButton", "wait 2");
        Assert.True(Racing);
        // A time race is played by driving 2000 yards; any other kind is played by lasting 51 s.
        Run(GamePlayController.Instance._raceType == RaceCategory.Time ? "drive 2000" : "wait 51");
        Assert.Equal("Result Success", Text("ResultText"));
        Assert.True(Shown("LeaderBoardButton"));
        int coins = Coins;
        Run("click ContinueButton");
        Assert.Equal(coins + 500, Coins);
        // Social.LoadScores calls back before it returns, so board is already set when it is
        // checked; the win must have posted at least one score to today's board.
        IScore[] board = null;
        Social.LoadScores("LEADERBOARD_ID_" + days[today].ToUpper(), scores => board = scores);
        Assert.NotEmpty(board);
    }

    [Fact]
    public void MilestonesCountMilesAndRacesAfterAWin()
    {
        BuyTruck(1);
        EnterRace(1);
        Run("drive 1000", "click ContinueButton", "call MileStonesManager.MilesClick");
        // The texts must match exactly, including the blank line and the double space in 'RACES
        // COMPLETED'.
        Assert.Equal("TOTAL MILES DRIVEN\n\n1000", Text("TotalMileStone"));
        Run("call MileStonesManager.RaceClick");
        Assert.Equal("TOTAL RACES  COMPLETED\n\n1", Text("TotalMileStone"));
    }

    [Fact]
    public void SettingsMuteAndKeepItAndTheBackKeyQuits()
    {
        // Mute choices are saved: after Restart the prompts ask to unmute, and Yes to each one
        // undoes it.
        Run("call UIController.SoundMessage");
        Assert.Equal("Do you want to Mute Sound?", Text("Msg"));
        Run("click YesButton");
        Assert.True(Get<AudioSource>("Managers").mute);
        Run("call UIController.MusicMessage", "click YesButton");
        Assert.False(SoundManager.Instance.BackgroundMusic.isPlaying);
        Assert.Equal("Do you want to UnMute Music?", Text("BgText"));

        Restart();
        Run("call UIController.SoundMessage");
        Assert.Equal("Do you want to UnMute Sound?", Text("Msg"));
        Assert.True(Get<AudioSource>("Managers").mute);
        Run("click YesButton", "call UIController.MusicMessage");
        Assert.Equal("Do you want to UnMute Music?", Text("Msg"));
        Run("click YesButton");
        Assert.False(Get<AudioSource>("Managers").mute);
        Assert.True(SoundManager.Instance.BackgroundMusic.isPlaying);
        Assert.Equal("Do you want to Mute Music?", Text("BgText"));

        // The back key steps back one level at a time. From the daily list it asks to quit, from
        // the shop it closes the shop, and from the truck list it returns to the shop. Pressing it
        // again on the main menu asks to quit once more, and Yes quits.
        Run("call UIController.FirstShopMenuTransform DailyContainer", "click NoButton", "key escape");
        Assert.Equal("Are you sure you want to quit?", Text("Msg"));
        Run("click NoButton", "click ShopButton", "wait 1", "key escape", "wait 1");
        Assert.False(Shown("MessageBox"));
        Assert.False(Shown("ShopContainer"));
        Run("click ShopButton", "click TruckButton", "wait 1", "key escape", "wait 1");
        Assert.True(Shown("ShopContainer"));
        Assert.False(Shown("TrucksContainer"));
        Run("key escape", "wait 1", "key escape");
        Assert.False(Shown("ShopContainer"));
        Assert.True(Shown("MessageBox"));
        Run("click YesButton");
        Assert.True(EngineHost.HasQuit);
    }

    [Fact]
    public void PlayGamesTakesPostsFillsRanksAndPostsAchievements()
    {
        // Each board gets a unique name because Social keeps every reported score in one static
        // list for the whole run. LoadScore must rank the scores highest first whatever order they
        // were posted in.
        string board = "BOARD_" + Guid.NewGuid();
        foreach (int score in new[] { 30, 10, 20 }) PlayServices.Instance.ScorePost(score, board);
        Assert.Null(Run("call PlayServices.LoadScore " + board));
        Assert.Equal(("30", "20", "10"), (PlayServices.Instance.Rank1, PlayServices.Instance.Rank2, PlayServices.Instance.Rank3));
        string single = "BOARD_" + Guid.NewGuid();
        PlayServices.Instance.ScorePost(40, single);
        // With a single score only Rank1 is filled, and Rank3 keeps its 'Loading...' text.
        Assert.Null(Run("call PlayServices.LoadScore " + single));
        Assert.Equal(("40", "Loading..."), (PlayServices.Instance.Rank1, PlayServices.Instance.Rank3));

        BuyTruck(1);
        EnterRace(4);
        // A 2000-yard drive reports the 1100-distance achievement as complete (100) and nothing
        // yet for the 5000 one.
        Run("drive 2000");
        Assert.Equal(100.0, Social.Progress["ACHIEVEMENT_DISTANCE_1100_ID"]);
        Assert.False(Social.Progress.ContainsKey("ACHIEVEMENT_DISTANCE_5000_ID"));
    }

    [Fact]
    public void GarageKeepsSliderValuesAndShowsOnlyOwnedTrucks()
    {
        BuyTruck(1);
        Run("call UIController.EnableGameOBject GaragePanel");
        Assert.Equal("000", Text("MinValue"));
        // The MaxRpm slider's 4000 survives closing and reopening the garage, and with one truck
        // owned only slot 0 is shown.
        Run("slide MaxRpmSlider 4000", "call UIController.DisableGameOBject GaragePanel", "call UIController.EnableGameOBject GaragePanel");
        Assert.Equal("4000", Text("MaxValue"));

        Run("call GarageContainer.ShowTrucksInGarage");
        Assert.True(Shown("GarageSlot0"));
        Assert.False(Shown("GarageSlot1"));
    }

    [Fact]
    public void LevelBarFillsWithXPAndALevelBoundaryPays()
    {
        BuyTruck(1);
        // 1240 XP plus the 10 XP of a race-1 win (as in the single-race test) gives 1250, which is
        // still level 01 with the bar about a quarter full.
        DataController.Instance.PlayerXP = 1240;
        EnterRace(1);
        Run("drive 1000", "click ContinueButton", "wait 1");
        Assert.Equal("01", Text("Level"));
        Assert.InRange(Get<Image>("XPBar").fillAmount, 0.25f, 0.27f);

        Restart();
        // Starting from 1990 XP, a race-3 win reaches level 02 and brings up its message, and
        // truck 3 becomes owned. The balance moves only by -2750 + 5800 = +3050.
        DataController.Instance.PlayerXP = 1990;
        int coins = Coins;
        EnterRace(3);
        Run("drive 1000", "click ContinueButton");
        Assert.Equal("02", Text("Level"));
        Assert.StartsWith("Great Job.  You have leveled up to 02", Text("Msg"));
        Assert.True(DataController.Instance.Get_Data().Single(t => t._TruckId == 3)._isbuy);
        Assert.Equal(coins - 2750 + 5800, Coins);
    }

    [Fact]
    public void ResetDataClearsTheSaveSoTheNextLaunchSeedsAgain()
    {
        BuyTruck(1);
        // ResetData clears the save, so the relaunch seeds it again: the starting balance returns,
        // no truck is owned and FirstTruckBuy reports false.
        Run("call GameManager.ResetData");
        Restart();
        Assert.Equal("889999999", Text("Points"));
        Assert.DoesNotContain(DataController.Instance.Get_Data(), t => t._isbuy);
        Assert.False(TruckShop.Instance.FirstTruckBuy());
    }

    [Fact]
    public void MenuMotionGlidesPopsFadesHidesAndBobs()
    {
        // After 2 s the menu camera must be within 0.5 of CameraPosition2.
        Run("call MenuCameraPositions.ChangePosition 2", "wait 2");
        Vector3 gap = Game.Find("CameraPosition2").transform.position - Game.Find("MenuCamera").transform.position;
        Assert.InRange(gap.magnitude, 0f, 0.5f);

        Run("call UIController.OpenMileStones");
        // InfoPanel pops from about 0.1 scale to full size within 0.3 s.
        Assert.InRange(Game.Find("InfoPanel").transform.localScale.x, 0.09f, 0.11f);
        Run("wait 0.3");
        Assert.Equal(1f, Game.Find("InfoPanel").transform.localScale.x);

        // After 1 s of FadeOut the panel's alpha is near 0.95, and after 1 s of FadeIn it is near
        // 1.
        Run("call FadeOutScript.FadeOut", "wait 1");
        Assert.InRange(Get<CanvasGroup>("FadePanel").alpha, 0.94f, 0.96f);
        Run("call FadeOutScript.FadeIn", "wait 1");
        Assert.InRange(Get<CanvasGroup>("FadePanel").alpha, 0.99f, 1f);

        // Notice is showing at 0.5 s and hidden by 1.1 s.
        Run("call UIController.EnableGameOBject Notice", "wait 0.5");
        Assert.True(Shown("Notice"));
        Run("wait 0.6");
        Assert.False(Shown("Notice"));

        // The bob's coroutine runs under GameManager; its offset is above 0.5 at 0.2 s and back to
        // 0 by 0.5 s.
        var bob = new LerpControlledBob { BobDuration = 0.2f, BobAmount = 1f };
        GameManager.Instance.StartCoroutine(bob.DoBobCycle());
        Run("wait 0.2");
        Assert.True(bob.Offset() > 0.5f);
        Run("wait 0.3");
        Assert.Equal(0f, bob.Offset());
    }
}
