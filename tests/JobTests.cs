/*
 * Plays each job of the game through GameFixture. Every test starts from a fresh save on its own
 * file and sends Session command lines with Play: menu calls written as Class.Method with
 * arguments, plus wait, slide, type, cross, key, remote and debug lines. It then checks UI fields,
 * PlayerPrefs, saved truck data and what Social and PhotonNetwork recorded. The seeded save starts
 * at 5500 coins and 6 gems, and most tests first run BuyTruck(1), which costs 2500, so their coin
 * figures count down from 3000. Restart reopens the game on the same file, and that is how
 * persistence is checked.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>One short test for each job of shared/JOBS.md, played from the menu as a player would.</summary>
public class JobTests : GameFixture
{
    [Fact]
    public void Start_ShowsTheLoadingPercentageThenTheMenu()
    {
        Host.Reset();
        // Session.Start plays the launch, so the screen log collects the intro's loading
        // percentages. Scene 1 must end up loaded with scene 0 gone, and the menu shows the seeded
        // 5500 points.
        Session.Start();
        string screen = Screen.ToString();
        Assert.Contains("Intro.loading: Loading... 30%", screen);
        Assert.Contains("Intro.loading: Loading... 90%", screen);
        Assert.True(Host.IsLoaded(1));
        Assert.False(Host.IsLoaded(0));
        Assert.Contains("ShopInventory.Points: 5500", screen);
    }

    [Fact]
    public void SavedGame_IsSeededOnceAndKeepsChangesAcrossRestarts()
    {
        // The seeded save holds 20 trucks, 35 race results and 16 career results, with 5500 coins
        // and 6 gems.
        Assert.Equal(20, Data.Get_Data().Count);
        Assert.Equal(35, Data.GetResult().Count);
        Assert.Equal(16, Data.GetCareerResult().Count);
        Assert.Equal(5500, Coins);
        Assert.Equal(6, Gems);
        BuyTruck(1);
        // BuyTruck(1) took 2500, leaving 3000. Restart reads the same file, so the 3000, the
        // bought truck 1 and its selection must come back, with the menu text showing the coins.
        Restart();
        Assert.Equal(20, Data.Get_Data().Count);
        Assert.Equal(3000, Data.PlayerCoins);
        Assert.Equal(1, Selected._TruckId);
        Assert.Equal("3000", Get<ShopInventory>().Points.text);

        // A player from before the gems grant keeps the XP when the grant is given.
        PlayerPrefs.SetInt("PlayerXP", 300);
        PlayerPrefs.DeleteKey("GemsUpdate");
        Restart();
        Assert.Equal(300, PlayerPrefs.GetInt("PlayerXP"));
    }

    [Fact]
    public void TruckShop_PreviewsBuysSelectsAndRefusesWhenShort()
    {
        TruckShop shop = Get<TruckShop>();
        // Truck 6 costs 13500, more than the 5500 held, so the purchase below is refused with a
        // message and _isbuy stays false. The sliders show its stats, and the turbo value is a
        // float, so it is compared to 3 decimals.
        string screen = Play("UIController.ShowTruckInfo 6");
        Assert.Contains("TruckShop.HPSlider: 38", screen);
        Assert.Contains("TruckShop.TurboSlider: 0.3", screen);
        Assert.Equal("THUNDER TEAR", shop.TruckName.text);
        Assert.Equal(38f, shop.HPSlider.value);
        Assert.Equal(65f, shop.TQSlider.value);
        Assert.Equal(0.3f, shop.TurboSlider.value, 3);
        Assert.Equal("13500", Get<ShopInventory>()._PricaValue.text);
        // The buttons shown track ownership: [0] while truck 6 is not owned, [1] for truck 1 once
        // owned but not selected, and [2] after it is selected.
        Assert.True(shop.SelectionButtons[0].activeSelf);
        Play("TruckShop.BuyTruck");
        Assert.Equal("You dont have enough coins to buy this truck", Shown);
        Assert.False(Truck(6)._isbuy);

        // 5500 − 2500 for truck 1 − 2750 for truck 2 leaves 250.
        BuyTruck(1);
        BuyTruck(2);
        Assert.Equal(250, Coins);
        Play("UIController.ShowTruckInfo 1");
        Assert.True(shop.SelectionButtons[1].activeSelf);
        // BuyTruck on a truck already owned only selects it, so coins stay at 250.
        Play("TruckShop.BuyTruck");
        Assert.Equal(1, Selected._TruckId);
        Assert.True(shop.SelectionButtons[2].activeSelf);
        Assert.Equal(250, Coins);
    }

    [Fact]
    public void WheelShop_BuysAndSelectsAWheelForTheSelectedTruck()
    {
        TruckShop shop = Get<TruckShop>();
        BuyTruck(1);
        Play("UIController.ShowWheelsInfo 2");
        Assert.Equal("BAUSS", shop.WheelName.text);
        Assert.Equal("1000", shop.WheelPrice.text);
        Assert.True(shop.WheelSelectionButtons[0].activeSelf);
        // Wheel 2 costs 1000, taking 3000 down to 2000, and it becomes the one selected wheel.
        // Switching to wheel 1 costs nothing, and the Where/Select check proves the old selection
        // was cleared rather than kept alongside.
        Play("TruckShop.BuyWheels");
        Assert.Equal(2000, Coins);
        Assert.Equal(new[] { 2 }, Selected.wheelInventoryinfo.Where(w => w._isselected).Select(w => w._wheelid));
        Play("UIController.ShowWheelsInfo 1", "TruckShop.BuyWheels");
        Assert.Equal(new[] { 1 }, Selected.wheelInventoryinfo.Where(w => w._isselected).Select(w => w._wheelid));
        Assert.Equal(2000, Coins);

        // SetCoins writes both PlayerPrefs and DataController, so the game and the Coins helper
        // agree on 500, too little for wheel 9.
        SetCoins(500);
        Play("UIController.ShowWheelsInfo 9", "TruckShop.BuyWheels");
        Assert.Equal("You dont have enough coins to buy this wheel", Shown);
        Assert.False(Selected.wheelInventoryinfo.First(w => w._wheelid == 9)._isbuy);
    }

    [Fact]
    public void PartUpgrade_ChargesCoinsAddsPowerAndSavesTheLevel()
    {
        ShopInventory shop = Get<ShopInventory>();
        BuyTruck(1);
        Play("UIController.OpenShopItem Engine_Manifold");
        Assert.Equal("1500", shop._PricaValue.text);
        Assert.DoesNotContain(shop.UpgradeLevel, pip => pip.gameObject.activeSelf);
        // Level 0 of Engine_Manifold costs 1500 (3000 → 1500) and shows no lit pip. Level 1 leaves
        // _power1 at 31 and the rpm range at 545–3555, and the price moves on to the next level's
        // 2500 with the first pip lit.
        Play("ShopInventory.UpgradeItemLevel");
        Assert.Equal(1500, Coins);
        Assert.Equal(1, Selected._Manifold);
        Assert.Equal(31, Selected._power1);
        Assert.Equal(3555, Selected._MaxRMP);
        Assert.Equal(545, Selected._MinRMP);
        Assert.Equal("2500", shop._PricaValue.text);
        Assert.True(shop.UpgradeLevel[0].gameObject.activeSelf);
        Assert.False(shop.UpgradeLevel[1].gameObject.activeSelf);
    }

    [Fact]
    public void Services_RefillWithPointsAndByARewardedAd()
    {
        BuyTruck(1);
        // EditSelected saves through Save_Data, so the game reads fuel 10 and gear oil 30. The
        // dial's 62.5% matches 10 of the 16 that the refill below reaches.
        EditSelected(t => { t.Fuel = 10; t.GearOil = 30; });
        Play("UIController.OpenServiceItem FuelItem");
        Assert.Equal("62.5%", Host.Find("DialScript.Dialtxt").GetComponent<Text>().text);
        // Service type 0 refills fuel to 16 for 150 coins (3000 → 2850); a second refill is
        // refused with "Fuel is full" and charges nothing.
        Play("ServiceController.GetServiceType 0", "ServiceController.UpgradeServices false");
        Assert.Equal(16, Selected.Fuel);
        Assert.Equal(2850, Coins);
        Play("ServiceController.UpgradeServices false");
        Assert.Equal("Fuel is full", Shown);
        Assert.Equal(2850, Coins);

        // Service type 5 is paid with a rewarded ad instead of coins: ServiceReward adds 5 gear
        // oil (30 → 35) and coins stay at 2850.
        Play("ServiceController.GetServiceType 5");
        Assert.Equal("Video Ad", Get<ServiceController>().Price.text);
        Play("ServiceController.ServiceReward");
        Assert.Equal(35, Selected.GearOil);
        Assert.Equal(2850, Coins);
    }

    [Fact]
    public void GarageTuning_OpensWithTheUpgradesAndSavesTheSliders()
    {
        GarageController garage = Get<UIController>().GaragePanel.GetComponent<GarageController>();
        BuyTruck(1);
        // Without both BDX and GT tuner levels the RPM tuning is refused and the garage panel
        // stays closed; with both at 1 it opens with the minimum slider at 550.
        Play("UIController.OpenGearItems ENGINE RPM");
        Assert.Equal("Upgrade BDX Tuner and GT Tuner", Shown);
        Assert.False(garage.gameObject.activeSelf);

        EditSelected(t => { t._BDXTuner = 1; t._GTTuner = 1; });
        Play("UIController.OpenGearItems ENGINE RPM");
        Assert.Equal(550f, garage.MinRpmSlider.value);
        // Slider moves are saved to the selected truck right away, and going back and reopening
        // reads them in again, showing 600 on the slider and its label.
        Play("slide GarageController.MinRpmSlider 600", "slide GarageController.MaxRpmSlider 5000");
        Assert.Equal(600, Selected.MinEngineRpm);
        Assert.Equal(5000, Selected.MaxEngineRPM);
        Play("UIController.BackTransform SecondScrollRect", "UIController.OpenGearItems ENGINE RPM");
        Assert.Equal(600f, garage.MinRpmSlider.value);
        Assert.Equal("600", garage.MinValue.text);
    }

    [Fact]
    public void RaceEntry_ShowsTheRaceChargesTheFeeAndLoadsTheRace()
    {
        RaceInventory race = Get<RaceInventory>();
        BuyTruck(1);
        // Race 2 costs 250 to enter and pays 550. Confirming with GameManager.Play takes the fee
        // (3000 → 2750) and leaves Selected.Fuel at 15, then scene 2 loads behind the loading
        // screen.
        Play("UIController.RaceInfoPanelOpen 2");
        Assert.Equal("ROOKIE", race.RaceNametxt.text);
        Assert.Equal("ENTRY FEE: 250", race.entryFee.text);
        Assert.Equal("PAYOUT: 550", race.Payout.text);
        Assert.False(Get<GameManager>().VictoryImage.activeSelf);
        Play("RaceInventory.StartRace");
        Assert.Equal("The entry fee for  this race is 250 Coins \n Are you sure you want to enter?", Shown);
        Play("GameManager.Play");
        Assert.Equal(2750, Coins);
        Assert.Equal(15, Selected.Fuel);
        Assert.Equal("Loading....", Get<LoadingBar>().loadingText.text);
        Play("wait 2");
        Assert.True(Host.IsLoaded(2));
        Assert.False(Get<GameManager>().MainMenuCanvas.activeSelf);
    }

    [Fact]
    public void QuickRace_MatchesTheAIToTheXPAndCostsNothing()
    {
        BuyTruck(1);
        // The asserted ranges bound the AI's speed and torque. A quick race takes no fee, so coins
        // stay at 3000 after entering, and the race screen shows the AI speed.
        Play("GameManager.StartQuickRace");
        GameManager game = Get<GameManager>();
        Assert.InRange(game.AISpeed, 40, 66);
        Assert.InRange(game.TorqueValue, 2100, 2449);
        EnterRace();
        Assert.Equal(3000, Coins);
        Assert.Equal(game.AISpeed.ToString(), Get<GamePlayController>().Speed.text);
    }

    [Fact]
    public void Career_AWinCompletesTheStagePaysAndUnlocksTheNextMap()
    {
        CareerManager career = Get<CareerManager>();
        BuyTruck(1);
        // checkMap before opening the rookie panel sets which stages can be tapped; in a fresh
        // save only stage 1 is open.
        Play("CareerManager.checkMap", "UIController.CareerInfoPanelOpen 1");
        Assert.Equal("CAREER MODE: ROOKIE", career.CareerName.text);
        Assert.True(career.RookieMap.activeSelf);
        Assert.True(StageOpen(1));
        Assert.False(StageOpen(2));
        Play("CareerManager.GetCareerInfo 5", "UIController.OpenCreerRacePanel");
        Assert.Equal("ENTRY FEE: 50", career.EntryFee.text);
        Assert.Equal("PAYOUT: 500", career.PayOut.text);
        Assert.False(career.MapButtons[0].interactable);

        // Career race 5 costs 50 (3000 → 2950). A win shows 500 points, and after Unload coins
        // read 3450, career 5 is Completed and MapButtons[0] opens while [1] stays shut.
        Play("GameManager.PlayCareer", "wait 6");
        Assert.Equal(2950, Coins);
        Finish();
        Assert.Equal("500", Get<ResultScore>().Points.text);
        Play("GamePlayController.Unload");
        Assert.Equal(3450, Coins);
        Assert.True(Data.GetCareerResult().First(c => c.CarrerID == 5).Completed);
        Assert.True(career.MapButtons[0].interactable);
        Assert.False(career.MapButtons[1].interactable);
    }

    [Fact]
    public void DailyChallenge_ShowsTodaysRanksAndPostsTheTime()
    {
        DayOfWeek today = DateTime.Now.DayOfWeek;
        // The board name follows the day; Monday, for example, gives YOUR_LEADERBOARD_ID_MONDAY.
        string board = "YOUR_LEADERBOARD_ID_" + today.ToString().ToUpperInvariant();
        DailyChallenge daily = Get<DailyChallenge>();
        // Adding 6 mod 7 turns DayOfWeek's Sunday-first numbering into a Monday-first index:
        // Sunday 0 → 6, Monday 1 → 0. Only today's WeekDays button may be interactable.
        int index = ((int)today + 6) % 7;
        Assert.Equal(Enumerable.Range(0, 7).Select(i => i == index), daily.WeekDays.Select(b => b.interactable));

        // Each listed day uses its own truck (Thursday 6, Saturday 11, Sunday 16), and any other
        // day uses truck 1. RewardTruck grants it and BuyTruck then selects it.
        int truck = today == DayOfWeek.Tuesday ? 1 : today == DayOfWeek.Thursday ? 6 : today == DayOfWeek.Saturday ? 11 : today == DayOfWeek.Sunday ? 16 : 1;
        Play("TruckShop.RewardTruck " + truck, "UIController.ShowTruckInfo " + truck, "TruckShop.BuyTruck");
        // Three earlier times go on the board first, and the race screen lists them in ascending
        // order. After the run the board holds four scores, the player's being PlayerTimer in
        // hundredths of a second.
        foreach (long time in new long[] { 293, 443, 193 }) Social.ReportScore(time, board, ok => { });
        Play("DailyChallenge.StartRace", "wait 6");
        GamePlayController race = Get<GamePlayController>();
        Assert.True(race.DailyPlayUI[0].activeSelf);
        Assert.Equal(new[] { "193", "293", "443" }, race.DailyScoretxt.Select(t => t.text));
        Finish();
        ResultScore result = Get<ResultScore>();
        // A daily challenge shows 0 points and offers the leaderboard button instead.
        Assert.Equal("0", result.Points.text);
        Assert.True(result.LeaderboardBtn.gameObject.activeSelf);
        long[] scores = Scores(board);
        Assert.Equal(4, scores.Length);
        Assert.Contains((long)(race.PlayerTimer * 100), scores);
    }

    /// <summary>
    /// Returns null unless Social.LoadScores calls back before returning; the asserts that use it
    /// rely on that callback running at once.
    /// </summary>
    static long[] Scores(string board)
    {
        long[] found = null;
        Social.LoadScores(board, scores => found = scores.Select(s => s.value).ToArray());
        return found;
    }

    [Fact]
    public void Race_RunsFromCountdownToResultAndPaysOutBackInTheMenu()
    {
        BuyTruck(1);
        Play("GameManager.StartQuickRace");
        EnterRace();
        GamePlayController race = Get<GamePlayController>();
        Assert.Equal("Placement1", race.TruckBodyContainer.transform.GetChild(0).tag);
        Assert.True(race.Wheels[0].transform.GetChild(0).gameObject.activeSelf);
        Assert.True(race.Mufflers[0].activeSelf);
        Assert.Equal(4950f, race.VehicleRoot.GetComponent<Rigidbody>().mass);
        Assert.True(race.CanDrive);
        CarController truck = race.VehicleRoot.GetComponent<CarController>();
        Assert.True(truck.brake);
        // One second at full throttle must release the brake and push the rpm past 6000. The
        // volume check restates the engine's sound rule: at 8000 rpm, for example, 0.3 + 0.1 +
        // 7000 / 7000 × 0.2 = 0.6.
        Play("slide Throttle 1", "wait 1");
        Assert.False(truck.brake);
        Assert.True(truck.engine.currentRpm > 6000f);
        Assert.True(truck.engine.sound.pitch > 1.5f);
        Assert.Equal(0.3f + 0.1f + (truck.engine.currentRpm - 1000f) / 7000f * 0.2f, truck.engine.sound.volume, 3);

        // A win shows PASS, 500 points and the time as 00.00 sec. After Unload, 3000 becomes 3500,
        // XP is 10, one race is completed and race 1 is marked complete. The first-race
        // achievement reads 100, the time in hundredths is on the pro-stock board, and the
        // interstitial ad is shown.
        string screen = Finish();
        Assert.Contains("ResultScore.PRSuccessTxt: PASS", screen);
        Assert.Contains("ResultScore.Points: 500", screen);
        Assert.Equal(race.PlayerTimer.ToString("00.00") + " sec", Get<ResultScore>().PlayerTimerTxt.text);
        Play("GamePlayController.Unload");
        Assert.False(Host.IsLoaded(2));
        Assert.True(Get<GameManager>().MainMenuCanvas.activeSelf);
        Assert.Equal(3500, Coins);
        Assert.Equal(10, PlayerPrefs.GetInt("PlayerXP"));
        Assert.Equal(1, PlayerPrefs.GetInt("RaceComp"));
        Assert.True(Data.GetResult().First(r => r._raceid == 1)._iscomplete);
        Assert.Equal(100.0, Social.Achievements["YOUR_ACHIEVEMENT_ID_FIRST_RACE"]);
        Assert.Equal(new[] { (long)(race.PlayerTimer * 100) }, Scores("YOUR_LEADERBOARD_ID_PRO_STOCK"));
        Assert.True(Get<GameManager>().InterstitialAd.activeSelf);
    }

    [Fact]
    public void OnlineRace_MatchesLoadsAndRacesAgainstTheOtherPhone()
    {
        BuyTruck(1);
        // The typed name is saved under OnlinePlayerNAme, and the 2-gem fee is asked for. Remote
        // lines act for the other phone: after Bob joins, the first message he received is an
        // object[] whose first item is the player's name.
        Play("type GameManager.PlayerNameInput Ace", "GameManager.StartOnlineRace");
        Assert.Equal("The entry fee for this race is 2 Gems \n Are you sure you want to enter?", Shown);
        Assert.Equal("Ace", PlayerPrefs.GetString("OnlinePlayerNAme"));
        Play("remote join Bob", "GameManager.Play");
        Assert.True(PhotonNetwork.inRoom);
        PhotonPlayer bob = PhotonNetwork.otherPlayers.Single();
        Assert.Equal("Ace", ((object[])bob.Received[0].Value)[0]);

        // Scene 3 loads only once the opponent reports loaded, and by then the fee has been taken
        // (6 → 4 gems). Driving is allowed only after the opponent's ready.
        Play("remote truck 6", "wait 3");
        PhotonController photon = Get<Linker>().PhotonController;
        Assert.Equal("Bob", photon.OpponentName);
        Assert.Equal(6, photon.OpponentTruck._TruckId);
        Assert.False(Host.IsLoaded(3));
        Assert.Contains("GamePlayController.OpponentName: Bob", Play("remote loaded"));
        Assert.True(Host.IsLoaded(3));
        Assert.Equal(4, Gems);
        Play("wait 3");
        GamePlayController race = Get<GamePlayController>();
        Assert.False(race.CanDrive);
        Play("remote ready", "wait 4");
        Assert.True(race.CanDrive);

        CarController opponent = race.OpponentRoot.GetComponent<CarController>();
        // The opponent's throttle arrives as its yAxis input. Crossing the line sends the player's
        // throttle and finish time to Bob. Against Bob's 99 s the player wins 3 gems, giving 7
        // after Unload, one online win recorded and the room left.
        Play("remote throttle 0.8", "wait 1");
        Assert.Equal(0.8f, opponent.inputs.yAxis);
        Assert.True(opponent.engine.currentRpm > 5000f);
        Play("slide Throttle 1", "cross Player", "remote time 99");
        Assert.Contains(bob.Received, m => m.Key == PhotonController.ThrottleEvent && (float)m.Value == 1f);
        Assert.Contains(bob.Received, m => m.Key == PhotonController.TimeEvent && (float)m.Value == race.PlayerTimer);
        Play("wait 2");
        ResultScore result = Get<ResultScore>();
        Assert.Equal("PASS", result.PRSuccessTxt.text);
        Assert.Equal("99.00 sec", result.OPPONENTimerTxt.text);
        Assert.Equal("3 Gems", result.Points.text);
        Play("GamePlayController.Unload");
        Assert.Equal(7, Gems);
        Assert.Equal(1, PlayerPrefs.GetInt("OnlineWon"));
        Assert.False(PhotonNetwork.inRoom);
    }

    [Fact]
    public void MileStones_ShowMilesDrivenAndRacesCompleted()
    {
        // The races tab shows the count from RaceComp, here set to 10; the miles text is asserted
        // exactly as shown.
        PlayerPrefs.SetInt("RaceComp", 10);
        MileStonesManager miles = Get<MileStonesManager>();
        Play("UIController.OpenMileStones", "MileStonesManager.MilesClick");
        Assert.Equal("TOTAL MILES DRIVEN\n\n2.50", miles.TotalMileStone.text);
        Play("MileStonesManager.RaceClick");
        Assert.Equal("RACES COMPLETED", miles.TitleText.text);
        Assert.Equal("TOTAL RACES  COMPLETED\n\n10", miles.TotalMileStone.text);
    }

    [Fact]
    public void Purchase_IsUnpaidUntilTheStoreApprovesThenPaysAndIsLogged()
    {
        // Points pack 0 sells 3100 points for $0.99. Restart leaves the store declining, so the
        // first purchase changes nothing. Once it approves, 5500 + 3100 = 8600, and the purchase
        // log is captured from the console by Logged.
        Play("UIController.OpenPointsInfo 0");
        Assert.Equal("Are you sure you want to buy 3100 points for $0.99", Shown);
        Play("IAPManager.BuyConsumable");
        Assert.Equal(5500, Coins);

        StandInStore.ApprovePurchases(true);
        string log = Logged("UIController.OpenPointsInfo 0", "IAPManager.BuyConsumable");
        Assert.Equal(8600, Coins);
        Assert.Contains("FB purchase logged: 0.99 USD fb_content_id=points3100ddrp", log);
    }

    [Fact]
    public void SettingsPrompts_MuteAndUnmuteSoundAndMusic()
    {
        SoundManager sound = Get<SoundManager>();
        Assert.True(sound.BackgroundMusic.isPlaying);
        // Each prompt toggles a setting when confirmed, and muting writes SoundPP. The next
        // prompt's wording flips to UnMute, so the text follows the current state.
        Play("UIController.SoundMessage");
        Assert.Equal("Do you want to Mute Sound?", Shown);
        Play("Message.ConfirmRequest");
        Assert.True(PlayerPrefs.HasKey("SoundPP"));
        Assert.True(sound.SoundFx.mute);
        Play("UIController.SoundMessage");
        Assert.Equal("Do you want to UnMute Sound?", Shown);
        Assert.True(Message.instance.MessageBox.activeSelf);
        Play("Message.ConfirmRequest");
        Assert.False(sound.SoundFx.mute);

        Play("UIController.MusicMessage", "Message.ConfirmRequest");
        Assert.False(sound.BackgroundMusic.isPlaying);
        Play("UIController.MusicMessage");
        Assert.Equal("Do you want to UnMute Music?", Shown);
        Play("UIController.ControllerMessage");
        Assert.Equal("Is Joystick?", Shown);
    }

    [Fact]
    public void BackKey_TapsTheMenusBackButtonOrAsksToQuit()
    {
        // At the home menu Escape asks to quit with the ExitGame case.
        Play("key Escape");
        Assert.Equal("Are you sure you want to quit?", Shown);
        Assert.Equal(MessageboxCase.ExitGame, Message.instance.Case);

        UIController ui = Get<UIController>();
        Play("UIController.ShopButton ShopMenu", "UIController.ThirdShopMenuTransform TruckMenu", "UIController.ShowTruckInfo 1", "TruckShop.BuyTruck", "key Escape");
        // Inside the truck shop each Escape steps one menu back, moving every menu 125 to the
        // right, from −125/0/125 to 0/125/250. Only at home does Escape bring up the quit prompt
        // again.
        Assert.Equal(new[] { -125f, 0f, 125f }, Menus(ui));
        Assert.False(ui.AllThirdContainers[0].activeSelf);
        Play("key Escape");
        Assert.Equal(new[] { 0f, 125f, 250f }, Menus(ui));
        Assert.False(Message.instance.MessageBox.activeSelf);
        Play("key Escape");
        Assert.True(Message.instance.MessageBox.activeSelf);

        // Escape from the garage returns home without a prompt, and the next Escape asks to quit.
        Play("UIController.FirstShopMenuTransform GarageController", "key Escape");
        Assert.Equal(new[] { 0f, 125f, 250f }, Menus(ui));
        Assert.False(Message.instance.MessageBox.activeSelf);
        Play("key Escape");
        Assert.True(Message.instance.MessageBox.activeSelf);
    }

    static float[] Menus(UIController ui)
    {
        // The x positions of the main, second and third menus; 0, 125, 250 is the home layout.
        return new[] { ui.MainMenu, ui.SecondMenu, ui.ThirdMenu }.Select(m => m.anchoredPosition.x).ToArray();
    }

    [Fact]
    public void MenuNavigation_SlidesMenusAndShowsOnePanelAtATime()
    {
        UIController ui = Get<UIController>();
        Play("UIController.FirstShopMenuTransform ServiceMenu");
        // Services need an owned truck; without one a message is shown instead.
        Assert.Equal("Please go to shop and purchase a Truck", Shown);
        BuyTruck(1);
        Play("UIController.FirstShopMenuTransform ServiceMenu", "wait 1");
        Assert.True(ui.AllContainers[2].activeSelf);
        Assert.True(ui.SecondMenu.anchoredPosition.x <= 0);
        Play("UIController.MoveBotombAR UIController.AllBottomBars[1]");
        // Only the chosen bottom bar stays active, and opening the daily bonus closes the
        // milestones panel.
        Assert.Equal(new[] { false, true, false }, ui.AllBottomBars.Select(b => b.activeSelf));
        Play("UIController.OpenMileStones", "UIController.OpenDailyBonusPanel");
        Assert.False(ui.MileStonePanel.activeSelf);
        Assert.True(ui.DailyBonusInfoPanel.activeSelf);
        Play("UIController.BackTransform SecondScrollRect", "wait 1");
        Assert.True(ui.SecondMenu.anchoredPosition.x >= 125);
        Assert.False(ui.AllContainers[2].activeSelf);

        // The online panel reads OnlineEntered for races entered, and with no wins saved it shows
        // 0 won.
        PlayerPrefs.SetInt("OnlineEntered", 3);
        Play("UIController.OpenOnlineRacePanel");
        Assert.Equal("Races Entered: 3", ui.RaceEnteredText.text);
        Assert.Equal("Races Won: 0", ui.RaceWonText.text);

        // Five full trips into the shop and back must still end at 0/125/250, so repeated slides
        // do not leave the menus offset.
        for (int trip = 0; trip < 5; trip++)
            Play("UIController.ShopButton ShopMenu", "UIController.ThirdShopMenuTransform TruckMenu", "UIController.SecondBackTransform ThirdScrollRect", "UIController.BackTransform SecondScrollRect");
        Assert.Equal(new[] { 0f, 125f, 250f }, Menus(ui));
        Play("UIController.ShopButton ShopMenu", "UIController.ThirdShopMenuTransform TruckMenu", "UIController.ShowTruckInfo 1", "wait 2");
        Assert.True(ui.InfoPanel.activeSelf);

        MenuCameraPositions camera = Get<MenuCameraPositions>();
        // The camera move must finish within two seconds and end with z between −5.2 and −4.9.
        Play("MenuCameraPositions.ChangePosition 1", "wait 2");
        Assert.False(camera._ismoveCamera);
        Assert.InRange(camera.transform.position.z, -5.2f, -4.9f);
    }

    [Fact]
    public void PlayGames_SignsInAndKeepsScoresAchievementsAndEvents()
    {
        // Sign-in has happened by launch. With one score posted, LoadScore puts 42 in Rank1 and
        // leaves the other ranks at Loading.... Posting records 100, revealing records 0, and each
        // IncrementEvent adds 1.
        Assert.True(Social.localUser.authenticated);
        PlayServices play = Get<PlayServices>();
        play.ScorePost(42, "board");
        play.PostAchievement("done");
        play.RevealAchievement("hidden");
        play.IncrementEvent("event");
        play.IncrementEvent("event");
        play.LoadScore("board");
        Assert.Equal(new[] { "42", "Loading...", "Loading..." }, new[] { play.Rank1, play.Rank2, play.Rank3 });
        Assert.Equal(100.0, Social.Achievements["done"]);
        Assert.Equal(0.0, Social.Achievements["hidden"]);
        Assert.Equal(2u, Social.Events["event"]);
    }

    [Fact]
    public void DebugOptions_ClearSavedDataAndAddGems()
    {
        // AddGems adds 100 to the seeded 6, seen as 106 after restart.
        Play("debug AddGems");
        Restart();
        Assert.Equal("106", Get<ShopInventory>().Gemstext.text);
        string changed = null;
        // OnPropertyChanged must pass the property's name to PropertyChanged subscribers.
        SROptions.Current.PropertyChanged += (sender, name) => changed = name;
        SROptions.Current.OnPropertyChanged("Gems");
        Assert.Equal("Gems", changed);
        BuyTruck(1);
        // ClearPlayerPrefs followed by Restart reseeds the save: 5500 coins, 6 gems, and truck 1
        // no longer owned.
        Play("debug ClearPlayerPrefs");
        Restart();
        Assert.Equal(5500, Coins);
        Assert.Equal(6, Gems);
        Assert.False(Truck(1)._isbuy);
    }

    [Fact]
    public void EndMessage_ReadsBackWhatItWrote()
    {
        // Writing through NetworkWriter and reading through NetworkReader must give back the same
        // Sender and Time.
        NetworkWriter writer = new NetworkWriter();
        new EndMessage { Sender = 300, Time = 12.5f }.Serialize(writer);
        EndMessage read = new EndMessage();
        read.Deserialize(new NetworkReader(writer.ToArray()));
        Assert.Equal(300, read.Sender);
        Assert.Equal(12.5f, read.Time);
    }

    [Fact]
    public void RaceEffects_FadeCameraSmokeAndWeightClamp()
    {
        BuyTruck(1);
        Play("GameManager.StartQuickRace");
        EnterRace();
        Assert.True(Get<GameManager>().VisualWeightMove);
        Play("cross VisualCollider");
        // Crossing VisualCollider ends VisualWeightMove, and crossing Weight ends DragWeight.
        Assert.False(Get<GameManager>().VisualWeightMove);
        Get<GamePlayController>().DragWeight = true;
        Play("cross Weight");
        Assert.False(Get<GamePlayController>().DragWeight);

        Play("slide Throttle 0.5");
        ParticleSystem smoke = Host.Find("Smoke").GetComponent<ParticleSystem>();
        // At half throttle the smoke has start size 2.5 and start speed 1.5.
        Assert.Equal(2.5f, smoke.startSize);
        Assert.Equal(1.5f, smoke.startSpeed);

        Transform camera = Get<GamePlayCameraPositions>().transform;
        Play("wait 2");
        // Two seconds in, the camera rig hangs two levels under the truck's root. FadeOut brings
        // alpha to about 0.9 within 2 s, and FadeIn brings it to at least 1 within 3 s.
        Assert.Equal(Get<GamePlayController>().VehicleRoot.transform, camera.parent.parent);
        CanvasGroup fade = Get<FadeOutScript>().GetComponent<CanvasGroup>();
        Get<FadeOutScript>().FadeOut();
        Play("wait 2");
        Assert.InRange(fade.alpha, 0.89f, 0.91f);
        Get<FadeOutScript>().FadeIn();
        Play("wait 3");
        Assert.True(fade.alpha >= 1f);

        // Crossing the finish moves the camera to CameraPositions[3].
        Play("cross Player");
        Assert.True((Get<GamePlayCameraPositions>().CameraPositions[3].position - camera.position).magnitude < 0.01f);
    }
}
