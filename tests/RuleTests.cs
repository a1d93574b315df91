/*
 * Checks the game's rules end to end through GameFixture. Each test buys or grants a truck, drives
 * the UI by naming controller methods in Play, and then reads the last shown message, the coin and
 * gem balances, saved PlayerPrefs and the selected truck's fields. StartRace and Select bundle the
 * step sequences that tests repeat, and Tuning packs garage values into one string so a whole
 * setup can be compared across Restart. Balances are asserted as exact sums, so a test's prices
 * and rewards depend on each other. After BuyTruck(1) the assertions count from 3000 coins and 6
 * gems.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The rules the jobs rest on: entry checks, prices, caps, locks, results and rewards.</summary>
public class RuleTests : GameFixture
{
    /// <summary>
    /// Opens the info panel for one race button and presses start. The test then reads the refusal
    /// or entry-fee message from Shown.
    /// </summary>
    void StartRace(int raceButton)
    {
        Play("UIController.RaceInfoPanelOpen " + raceButton, "RaceInventory.StartRace");
    }

    /// <summary>
    /// Grants the truck through the reward path, opens its info and presses buy. The tests use this
    /// to make that truck the selected one: after Select(6), race 10 names the American force truck
    /// as missing.
    /// </summary>
    void Select(int truck)
    {
        Play("TruckShop.RewardTruck " + truck, "UIController.ShowTruckInfo " + truck, "TruckShop.BuyTruck");
    }

    [Fact]
    public void EntryChecks_RefuseTheWrongClassTheWrongTruckAnEmptyTankAndAMissingPart()
    {
        // With only truck 1, race 11 is refused for its class before any fee is mentioned.
        BuyTruck(1);
        StartRace(11);
        Assert.Equal("You must have  ProStreet Class", Shown);
        // Truck 6 still fails race 10, with both the truck and the class named. Truck 7 passes
        // both checks and reaches the 350-coin fee prompt.
        Select(6);
        StartRace(10);
        Assert.Equal("You must have American force Truck and  ProStreet Class", Shown);
        Select(7);
        StartRace(10);
        Assert.StartsWith("The entry fee for  this race is 350 Coins", Shown);
        // An empty gear-oil tank blocks entry even on a truck that otherwise qualifies.
        EditSelected(t => t.GearOil = 0);
        StartRace(10);
        Assert.Equal("Truck needs Service. Go to Service menu", Shown);

        // Race 7 accepts truck 1 only once the intercooler is fitted. Its fee prompt then shows
        // 285 coins.
        Select(1);
        StartRace(7);
        Assert.Equal("You must upgrade your inventory", Shown);
        EditSelected(t => t._interCooler = 1);
        StartRace(7);
        Assert.StartsWith("The entry fee for  this race is 285 Coins", Shown);
    }

    [Fact]
    public void ExactlyEnoughCoins_PayForATruckAndARaceButOneLessIsRefused()
    {
        // Truck 1 costs 2500, so a balance of exactly 2500 buys it and leaves 0, with no message
        // box opened.
        SetCoins(2500);
        BuyTruck(1);
        Assert.Equal(0, Coins);
        Assert.True(Truck(1)._isbuy);
        Assert.False(Message.instance.MessageBox.activeSelf);

        // Race 2's fee is 250: 249 coins is refused and scene 2 never loads. 250 coins loads it
        // and leaves 0. Closing the box between attempts keeps the second check from reading a
        // stale message.
        SetCoins(249);
        StartRace(2);
        Play("GameManager.Play", "wait 2");
        Assert.Equal("You dont have sufficient Points", Shown);
        Assert.True(Message.instance.MessageBox.activeSelf);
        Assert.False(Host.IsLoaded(2));
        Play("Message.CloseMessageBox", "wait 1");
        Assert.False(Message.instance.MessageBox.activeSelf);
        SetCoins(250);
        StartRace(2);
        Play("GameManager.Play", "wait 2");
        Assert.Equal(0, Coins);
        Assert.True(Host.IsLoaded(2));
    }

    [Fact]
    public void UpgradeLevels_LightOnePipEachThenReadUpgradedAndRefuseMore()
    {
        ShopInventory shop = Get<ShopInventory>();
        BuyTruck(1);
        SetCoins(20000);
        Play("UIController.OpenShopItem Engine_Pistons");
        // Each upgrade raises _Pistons by one and lights exactly that many pips. The five levels
        // cost 14000 in total, leaving 6000 of 20000.
        for (int level = 1; level <= 5; level++)
        {
            Play("ShopInventory.UpgradeItemLevel");
            Assert.Equal(level, Selected._Pistons);
            Assert.Equal(level, shop.UpgradeLevel.Count(pip => pip.gameObject.activeSelf));
        }
        Assert.Equal("Upgraded", shop._PricaValue.text);
        Assert.Equal(20000 - 14000, Coins);
        // A sixth upgrade is refused with the balance still 6000 and the level still 5.
        Play("ShopInventory.UpgradeItemLevel");
        Assert.Equal("This Item is fully Upgraded", Shown);
        Assert.Equal(5, Selected._Pistons);
        Assert.Equal(6000, Coins);

        // At 0 coins the Cam upgrade is refused and its level stays 0.
        SetCoins(0);
        Play("UIController.OpenShopItem Engine_Cam", "ShopInventory.UpgradeItemLevel");
        Assert.Equal("You dont have sufficient Points", Shown);
        Assert.Equal(0, Selected._Cam);

        // Turbo is priced in real money. Pressing upgrade only asks for confirmation and does not
        // raise _Turbo.
        Play("UIController.OpenShopItem Turbo_Turbo");
        Assert.Equal("$0.99", shop._PricaValue.text);
        Play("ShopInventory.UpgradeItemLevel");
        Assert.Equal("Are you sure you want to buy Turbo for $0.99", Shown);
        Assert.Equal(0, Selected._Turbo);
    }

    [Fact]
    public void ManifoldUpgradeAddsTurbinePowerAndTheTurboUpdateRunsOnce()
    {
        BuyTruck(1);
        // One Manifold level costs 1500 of the 3000 coins and adds 0.3 turbine power.
        Play("ShopInventory.UpgradeManifoldLevel");
        Assert.Equal(1, Selected._Manifold);
        Assert.Equal(0.3f, Selected._powerTurbine, 3);
        Assert.Equal(1500, Coins);

        // Deleting the "turboupdate" key lets the turbo update run at the next start, taking power
        // from 0.3 to 3.3. The second Restart leaves 3.3, which shows the update does not add
        // again.
        EditSelected(t => t._Turbo = 1);
        PlayerPrefs.DeleteKey("turboupdate");
        Restart();
        Assert.Equal(3.3f, Selected._powerTurbine, 3);
        Restart();
        Assert.Equal(3.3f, Selected._powerTurbine, 3);
    }

    [Fact]
    public void Refills_GoToTheCapsAndAFullTankGetsNeitherChargeNorAd()
    {
        BuyTruck(1);
        // Tanks start nearly empty, so the fuel dial reads 0%.
        EditSelected(t => { t.EngineOil = 1; t.GearOil = 2; t.Fuel = 1; });
        Play("UIController.OpenServiceItem FuelItem");
        Assert.Equal("0%", Host.Find("DialScript.Dialtxt").GetComponent<UnityEngine.UI.Text>().text);
        // Service type 2 costs 150 points. A paid refill raises EngineOil from 1 to its cap of 23.
        // A second refill is refused as full and not charged, so 3000 − 150 = 2850.
        Play("ServiceController.GetServiceType 2");
        Assert.Equal("150 Points", Get<ServiceController>().Price.text);
        Play("ServiceController.UpgradeServices false");
        Assert.Equal(23, Selected.EngineOil);
        Play("ServiceController.UpgradeServices false");
        Assert.Equal("Engine Oil is full", Shown);
        Assert.Equal(2850, Coins);

        // 100 coins is below the gear-oil price, so the paid refill is refused and GearOil stays
        // 2. The rewarded path (type 5) fills it to 35 instead.
        SetCoins(100);
        Play("ServiceController.GetServiceType 4", "ServiceController.UpgradeServices false");
        Assert.Equal("You dont have sufficient Points", Shown);
        Assert.Equal(2, Selected.GearOil);
        Play("ServiceController.GetServiceType 5", "ServiceController.ServiceReward");
        Assert.Equal(35, Selected.GearOil);
        // A second reward request on a full tank does not arm the service reward ad. A paid
        // request then gets the "full" message.
        Play("ServiceController.GetServiceType 5", "ServiceController.ServiceReward");
        Assert.False(Get<Adsmnger>().isServiceReward);
        Play("ServiceController.UpgradeServices true");
        Assert.Equal("Gear Oil is full", Shown);

        // For fuel, ServiceReward only shows the ad prompt. Fuel stays 1 until the ad is clicked,
        // then reaches its cap of 16 and the dial reads 100%. The balance stays at 100 throughout.
        Play("ServiceController.GetServiceType 1", "ServiceController.ServiceReward");
        Assert.True(Get<ServiceController>().RewardAdObject.activeSelf);
        Assert.Equal(1, Selected.Fuel);
        Assert.Contains("Ad shown", Logged("click ServiceController.RewardAdObject"));
        Assert.Equal(16, Selected.Fuel);
        Play("UIController.OpenServiceItem FuelItem");
        Assert.Equal("100%", Host.Find("DialScript.Dialtxt").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(100, Coins);
    }

    [Fact]
    public void GarageItems_StayLockedWithoutTheirUpgradesAndSaveOnceOpen()
    {
        BuyTruck(1);
        // A refused purchase leaves truck 1 selected for the garage.
        Play("UIController.ShowTruckInfo 6", "TruckShop.BuyTruck");
        Assert.Equal("You dont have enough coins to buy this truck", Shown);
        // Each garage item names the upgrade it is waiting for. BDX Tuner alone does not open
        // ENGINE RPM, because the GT Tuner is also required. While items are locked the garage
        // panel stays closed.
        Play("UIController.OpenGearItems FINAL DRIVE");
        Assert.Equal("Upgrade  Transmission", Shown);
        Play("UIController.OpenGearItems SHIFT");
        Assert.Equal("Upgrade Converter", Shown);
        Play("UIController.OpenGearItems SHIFT UP RPM");
        Assert.Equal("Upgrade Valve Body", Shown);
        EditSelected(t => t._BDXTuner = 1);
        Play("UIController.OpenGearItems ENGINE RPM");
        Assert.Equal("Upgrade BDX Tuner and GT Tuner", Shown);
        Play("UIController.OpenSuspensionItems SUSPENSION");
        Assert.Equal("Buy Suspension", Shown);
        Assert.False(Get<UIController>().GaragePanel.activeSelf);

        // Setting these four levels unlocks FINAL DRIVE, SHIFT, SHIFT UP RPM and SUSPENSION.
        // Moving each slider then writes its value straight onto the selected truck.
        EditSelected(t => { t._Transmissions = 1; t._Converter = 1; t._ValveBody = 1; t._TractionBars = 1; });
        Play("UIController.OpenGearItems FINAL DRIVE", "slide GarageController.FinalGearSlidre 4.5",
            "UIController.OpenGearItems SHIFT", "slide GarageController.ShiftDurationSlider 1.2",
            "UIController.OpenGearItems SHIFT UP RPM", "slide GarageController.ShiftUpSlider 3500",
            "UIController.OpenSuspensionItems SUSPENSION", "slide GarageController.DamperSlider 6000");
        TruckInventory truck = Selected;
        Assert.Equal(4.5f, truck.FinalGear);
        Assert.Equal(1.2f, truck.ShiftDuration, 3);
        Assert.Equal(3500, truck.ShiftUpRPm);
        Assert.Equal(6000, truck.Damper);
        Assert.Equal("SUSPENSION", Get<TruckShop>().PartName.text);

        // The first item opened after a start keeps every tuned value.
        string tuned = Tuning(Selected);
        Restart();
        Play("UIController.OpenSuspensionItems SUSPENSION");
        Assert.Equal(tuned, Tuning(Selected));
        Restart();
        Play("UIController.OpenGearItems SHIFT UP RPM");
        Assert.Equal(tuned, Tuning(Selected));
        Assert.Equal(1, Selected._TruckId);
    }

    /// <summary>
    /// Joins six tuning values into one space-separated string, so one equality compares the whole
    /// setup. The two engine RPM values are included though no slider sets them, so they must also
    /// survive Restart.
    /// </summary>
    static string Tuning(TruckInventory t)
    {
        return string.Join(" ", t.Damper, t.FinalGear, t.MinEngineRpm, t.MaxEngineRPM, t.ShiftDuration, t.ShiftUpRPm);
    }

    [Theory]
    [InlineData(0, 40, 66, 2100, 2449)]
    [InlineData(250, 60, 84, 2400, 2749)]
    [InlineData(550, 90, 119, 3000, 3349)]
    [InlineData(1500, 140, 159, 4000, 4999)]
    public void QuickRaceAI_IsDrawnFromTheBandOfThePlayersLevel(int xp, int minSpeed, int maxSpeed, int minTorque, int maxTorque)
    {
        BuyTruck(1);
        PlayerPrefs.SetInt("PlayerXP", xp);
        GameManager game = Get<GameManager>();
        for (int i = 0; i < 20; i++)
        {
            game.StartQuickRace();
            Assert.InRange(game.AISpeed, minSpeed, maxSpeed);
            Assert.InRange(game.TorqueValue, minTorque, maxTorque);
        }
    }

    [Fact]
    public void OfflineResult_TheAIFirstAcrossTheLineFailsThePlayerWithAConsolation()
    {
        BuyTruck(1);
        Play("GameManager.StartQuickRace");
        EnterRace();
        Finish(false);
        ResultScore result = Get<ResultScore>();
        // The AI finishing first fails the player, who gets 25 coins as consolation, so 3000 + 25
        // = 3025. Unload does not pay again, and neither race completions nor XP are counted.
        Assert.Equal("Fail", result.PRSuccessTxt.text);
        Assert.Equal("25", result.Points.text);
        Assert.Equal(Color.red, result.PlayerTimerTxt.color);
        Assert.Equal(3025, Coins);
        Play("GamePlayController.Unload");
        Assert.Equal(3025, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("RaceComp"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerXP"));
    }

    [Fact]
    public void OnlineEntry_TakesTwoGems()
    {
        // Entry is checked twice, with 2 gems needed at StartOnlineRace and again at Play.
        // Dropping to 1 gem between the two steps is refused at Play, and no room is joined.
        BuyTruck(1);
        PlayerPrefs.SetInt("SavedGems", 1);
        Play("GameManager.StartOnlineRace");
        Assert.Equal("You dont have 2 Gems to enter the Race", Shown);
        Assert.False(PhotonNetwork.inRoom);
        PlayerPrefs.SetInt("SavedGems", 2);
        Play("GameManager.StartOnlineRace");
        PlayerPrefs.SetInt("SavedGems", 1);
        Play("GameManager.Play");
        Assert.Equal("You dont have enough gems", Shown);
        Assert.False(PhotonNetwork.inRoom);
        PlayerPrefs.SetInt("SavedGems", 2);
        Play("GameManager.StartOnlineRace", "GameManager.Play");
        Assert.True(PhotonNetwork.inRoom);
    }

    [Fact]
    public void OnlineResult_AFasterOpponentWinsAndNoGemsAreAwarded()
    {
        BuyTruck(1);
        // The opponent's time of 1.5 beats the player, so the result is Fail with 0 Gems. Only the
        // entry fee leaves the balance, so 6 − 2 = 4, and the race counts as entered but not won.
        Play("GameManager.StartOnlineRace", "GameManager.Play", "remote join Bob", "remote truck 3", "wait 3", "remote loaded", "remote ready", "wait 5");
        Play("remote time 1.5", "slide Throttle 1", "cross Player", "wait 2");
        ResultScore result = Get<ResultScore>();
        Assert.Equal("Fail", result.PRSuccessTxt.text);
        Assert.Equal("0 Gems", result.Points.text);
        Play("GamePlayController.Unload");
        Assert.Equal(4, Gems);
        Assert.Equal(0, PlayerPrefs.GetInt("OnlineWon"));
        Assert.Equal(1, PlayerPrefs.GetInt("OnlineEntered"));
    }

    [Fact]
    public void Truck_BrakesAtRestAndAfterTheFinishAndTheSliderLocks()
    {
        BuyTruck(1);
        Play("GameManager.StartQuickRace");
        EnterRace();
        CarController truck = Get<GamePlayController>().VehicleRoot.GetComponent<CarController>();
        // At rest the brake is held at its maximum. Throttle releases it, and crossing the line
        // applies it fully again, disables the throttle slider and holds RPM below 6000.
        Assert.Equal(truck.maxBrakeTorque, truck.brakeTorque);
        Play("slide Throttle 1");
        Assert.Equal(0f, truck.brakeTorque);
        Play("cross Player");
        Assert.Equal(truck.maxBrakeTorque, truck.brakeTorque);
        Assert.False(truck.inputs.sliderSpeed.interactable);
        Assert.True(truck.inputs.sliderSpeed.value < 1f);
        Assert.True(truck.engine.currentRpm < 6000f);
    }

    [Fact]
    public void Career_CompletedStagesUnlockTheClubAndProMapsAndShowTheirMarks()
    {
        CareerManager career = Get<CareerManager>();
        // Completing stage 1 opens stage 2 but not stage 3.
        Data.UnlockCareer(1);
        Play("UIController.CareerInfoPanelOpen 1");
        Assert.True(StageOpen(2));
        Assert.False(StageOpen(3));
        // Five completed stages open the first map button only and report the achievement at 100
        // percent.
        Data.UnlockCareer(5);
        Play("CareerManager.checkMap");
        Assert.True(career.MapButtons[0].interactable);
        Assert.False(career.MapButtons[1].interactable);
        Assert.Equal(100.0, Social.Achievements["CgkI6vS23YwdEAIQGg"]);
        // Eleven stages open the second map, whose panel titles itself Club Cup and hides the
        // Rookie map.
        Data.UnlockCareer(11);
        Play("CareerManager.checkMap", "UIController.CareerInfoPanelOpen 2");
        Assert.True(career.MapButtons[1].interactable);
        Assert.Equal("CAREER MODE: CLUB  CUP", career.CareerName.text);
        // Stage 11 (CareerButtons[10]) shows its mark and opens stage 12's button.
        Assert.True(career.CareerButtons[11].interactable);
        Assert.True(career.CareerButtons[10].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(career.CareerButtons[10].interactable);
        Assert.False(career.RookieMap.activeSelf);
    }

    [Theory]
    [InlineData(100, 100, 0)]
    [InlineData(200, 0, 7)]
    [InlineData(400, 125, 0)]
    [InlineData(1000, 0, 15)]
    public void LevelUp_RewardsPointsOrATruckByLevel(int xp, int points, int truck)
    {
        BuyTruck(1);
        PlayerPrefs.SetInt("PlayerXP", xp);
        Get<TruckShop>().isRewardTime = true;
        Play("TruckShop.CheckPlayerXP");
        Assert.Equal(3000 + points, Coins);
        Assert.StartsWith("Great Job.  You have leveled up to " + (xp / 100).ToString("00"), Shown);
        if (truck > 0) Assert.True(Truck(truck)._isbuy);
    }

    [Fact]
    public void LevelUp_GivesNothingBetweenLevelsOrOutsideARewardTime()
    {
        BuyTruck(1);
        // 150 XP shows level 01 without paying a reward. 300 XP outside a reward time also gives
        // nothing and shows no box, so coins stay at 3000.
        PlayerPrefs.SetInt("PlayerXP", 150);
        Get<TruckShop>().isRewardTime = true;
        Play("TruckShop.CheckPlayerXP");
        Assert.Equal("01", Get<TruckShop>().Level.text);
        PlayerPrefs.SetInt("PlayerXP", 300);
        Get<TruckShop>().isRewardTime = false;
        Play("TruckShop.CheckPlayerXP");
        Assert.Equal(3000, Coins);
        Assert.False(Message.instance.MessageBox.activeSelf);
    }

    [Fact]
    public void DailyChallenge_TakesOnlyTheClassOfTheDay()
    {
        // The expected result depends on the clock. On Monday, Wednesday and Friday any class
        // enters and scene 2 loads. On other days truck 1, or truck 6 on Tuesday, is refused with
        // the class message.
        DayOfWeek today = DateTime.Now.DayOfWeek;
        bool anyClass = today == DayOfWeek.Monday || today == DayOfWeek.Wednesday || today == DayOfWeek.Friday;
        Select(today == DayOfWeek.Tuesday ? 6 : 1);
        Play("DailyChallenge.StartRace", "wait 2");
        Assert.Equal(anyClass, Host.IsLoaded(2));
        if (!anyClass) Assert.Equal("YOU MUST HAVE RIGHT CLASS TRUCK TO ENTER THIS RACE", Shown);
    }

    [Fact]
    public void Store_GivesNothingUnpaidAndGemsTrucksAndTurboOnceApproved()
    {
        BuyTruck(1);
        // No purchase is approved here, so consumables, the truck deal, Turbo and even direct
        // calls to AddGems, AddAmount, UpgradeTurboLevel and Buy3Trucks leave coins, gems, trucks
        // and Turbo unchanged.
        Play("UIController.OpenPointsInfo 5", "IAPManager.BuyConsumable", "UIController.buyThreeTrucks", "IAPManager.BuyThreeTruck",
            "UIController.OpenShopItem Turbo_Turbo", "ShopInventory.UpgradeItemLevel", "IAPManager.BuyNonConsumable",
            "ShopInventory.AddGems 150", "ShopInventory.AddAmount 9999", "ShopInventory.UpgradeTurboLevel", "TruckShop.Buy3Trucks");
        Assert.Equal(3000, Coins);
        Assert.Equal(6, Gems);
        Assert.False(Truck(6)._isbuy);
        Assert.Equal(0, Selected._Turbo);

        StandInStore.ApprovePurchases(true);
        // Once approved, packs 6 and 5 add 25 and 150 gems, so 6 + 25 + 150 = 181. The gem label
        // matches, and each sale is logged with its price and content id.
        string log = Logged("UIController.OpenPointsInfo 6", "IAPManager.BuyConsumable", "UIController.OpenPointsInfo 5", "IAPManager.BuyConsumable",
            "UIController.buyThreeTrucks", "IAPManager.BuyThreeTruck");
        Assert.Equal(181, Gems);
        Assert.Equal("181", Get<ShopInventory>().Gemstext.text);
        Assert.Contains("FB purchase logged: 1.99 USD fb_content_id=ddrp25gems", log);
        Assert.Contains("FB purchase logged: 4.99 USD fb_content_id=ddrp150gems", log);
        Assert.Contains("FB purchase logged: 4.99 USD fb_content_id=3truckdealddrp", log);
        // The three-truck deal grants trucks 6, 11 and 16 and hides its offer.
        Assert.True(new[] { 6, 11, 16 }.All(id => Truck(id)._isbuy));
        Assert.False(Get<TruckShop>().truck3IAp.activeSelf);
        // The approved Turbo purchase sets level 1 and power 3.2, and the price label moves to the
        // next level's 4500.
        Play("UIController.OpenShopItem Turbo_Turbo", "ShopInventory.UpgradeItemLevel", "IAPManager.BuyNonConsumable");
        Assert.Equal(1, Selected._Turbo);
        Assert.Equal(3.2f, Selected._powerTurbine, 3);
        Assert.Equal("4500", Get<ShopInventory>()._PricaValue.text);
    }

    [Fact]
    public void InterstitialAd_ShowsAfterTheFirstRaceThenEveryFifth()
    {
        BuyTruck(1);
        GameManager game = Get<GameManager>();
        // Over five quick races the interstitial shows after race 1 and race 5 only.
        for (int race = 1; race <= 5; race++)
        {
            Play("GameManager.StartQuickRace");
            EnterRace();
            Play("cross Player", "wait 2", "GamePlayController.Unload");
            Assert.Equal(race == 1 || race == 5, game.InterstitialAd.activeSelf);
        }
    }
}
