/*
 * Holds the game's saved progress in one scene object: the truck inventory, race results, career
 * stages, coins and XP, stored as JSON strings and integers in Unity PlayerPrefs. Awake builds the
 * fixed race, wheel and career tables in memory and loads the saved trucks and results. On a run
 * with no setup flag it also seeds twenty trucks, starting coins and one result per race. Several
 * update methods follow the same pattern: reload a list from PlayerPrefs with a Get method, change
 * the matching entries, then write the whole object back with a Save method. Achievement and score
 * posts go through the PlayServices singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DataController : MonoSingleton<DataController>
{
	/// <summary>
	/// Fixed race table built by SetRaceDetails, where position i holds the race whose ID is i + 1.
	/// </summary>
	private List<RaceDescription> _raceDesc;

	private List<TruckCategory> _tc;

	private TruckInventory _Inventory;

	/// <summary>
	/// Loaded from PlayerPrefs only in Get_Data when truck data exists, set to 5500 on first setup,
	/// and written by every Save_Data call.
	/// </summary>
	public int PlayerCoins;

	/// <summary>
	/// Raised by 10 on each UpgradeXP call. ReturnXP reads the stored value instead of this field,
	/// so the two differ until Save_Data runs.
	/// </summary>
	public int PlayerXP;

	/// <summary>
	/// Serialized whole into one JSON string under the truck data key. Get_Data overwrites it in
	/// place from that string.
	/// </summary>
	public GameData Truck_data;

	/// <summary>
	/// Serialized whole under the race data key and overwritten in place by GetResult.
	/// </summary>
	public ResultData Result_Data;

	/// <summary>
	/// Template wheel list. SetDataOfEachTruck gives every truck its own copy of this list.
	/// </summary>
	private List<WheelInventory> _wheelinventory;

	/// <summary>
	/// Rebuilt with defaults on each Awake. Saved completion flags are read into it only by
	/// GetCareerResult.
	/// </summary>
	public CareerList CareerData;

	/// <summary>
	/// Same text as the key that Save_Data and Get_Data use for the coin count.
	/// </summary>
	public const string SavedCoins = "SavedCoins";

	public const string SavedPlayerXp = "PlayerXP";

	public const string TruckPlayerPrefs = "TruckData";

	public const string updateplayerpref = "UpdatePlayerPref";

	public const string Updateversion = "Update1";

	public const string RaceComplete = "RaceComp";

	public const string RaceDataPlayerpref = "RaceData";

	public const string CareerResultPlayerPref = "CareerData";

	/// <summary>
	/// Per-class counts of completed races, reset at the start of every PostLevelAchievements call.
	/// </summary>
	private int cat1;

	private int cat2;

	private int cat3;

	private int cat4;

	/// <summary>
	/// The declared size must equal the number of initializer entries or the code will not compile,
	/// so adding a name means changing the size too.
	/// </summary>
	public string[] RandomPlayerNames = new string[60]
	{
		"FrancisThe3rd", "Karl547", "Ross321", "Antwan847", "Fernando754", "DonnTheMan", "PedroPony147", "Andrew", "Adrian", "JefferyKilla",
		"NorrisTheRace", "CesarKing", "DanteAdams", "Anton777", "Edwin123", "Colton946548", "Lon55161", "VictorCruzing", "Sherman", "SlyonSean",
		"SlyonYemina", "PackerFan1", "Efrain", "Cyril865", "BrentonT", "781Blake", "BeefSteak", "Ricardo", "519Ronald", "MonsterMan558",
		"TonyClay", "ClayClark2", "97465Ronny", "Charlie", "BarneyRR_13", "Malcom5448", "Lenard", "Wayne", "Keisha5498Run", "Angelyn",
		"Zella", "Hollyas3543", "Candice424", "Joselyn", "Nikita1365", "Britney", "Eugene", "James", "Lee", "Emma",
		"Stark", "VR751Man", "Rob", "Link", "David", "BobMarket99", "P2R_Power", "Power2r", "RevRacer357", "15GrandRacer "
	};

	/// <summary>
	/// NonSerialized keeps Unity from storing this array, so the twenty names always come from this
	/// initializer. SetTruckData reads them by index.
	/// </summary>
	[NonSerialized]
	public string[] TruckName = new string[20]
	{
		"US Diesel Parts", "KT PERFORMANCE", "STRICTLY DIESEL", "DYNAMIC BLUE", "HAUL KING", "THUNDER TEAR", "AMERICAN FORCE", "EFI LIVE", "DP TUNER", "XDP",
		"COUNTRY BOY", "BULLSEYE POWER", "P2R POWER REV RACING", "BLAST BOOST", "DONT TRIP", "DOMINANCE", "BULLY DOG", "INDUSTRIAL INJECTION", "BLAZE SMOKE", "AMERICAN JOY"
	};

	/// <summary>
	/// Static, so it is shared by every instance and is not saved by Unity serialization.
	/// </summary>
	[HideInInspector]
	public static int[] masses = new int[20]
	{
		4950, 4951, 4952, 4953, 4954, 4900, 4901, 4902, 4903, 4904,
		4800, 4801, 4802, 4803, 4804, 4750, 4751, 4752, 4753, 4754
	};

	public void Awake()
	{
		// The order of these calls matters. Race details must exist before SetTruckData seeds one
		// result per race, the wheel list must exist before each truck copies it, and XP must be
		// loaded before SetTruckData saves it.
		MonoSingleton<DataController>.Instance = this;
		SetRaceDetails();
		SetWheelDetails();
		SetPlayerXp();
		SetTruckData();
		SetCareerDetails();
	}

	/// <summary>
	/// GetInt returns 0 when the key has never been written, so a fresh install starts with 0 XP.
	/// </summary>
	private void SetPlayerXp()
	{
		PlayerXP = PlayerPrefs.GetInt("PlayerXP");
	}

	/// <summary>
	/// Loads the saved trucks and results, then runs two one-time steps. Each step is guarded by a
	/// PlayerPrefs flag key that is written once the step is done, so later launches skip it.
	/// </summary>
	private void SetTruckData()
	{
		// When saved truck data exists, Get_Data also reads coins. Without it, Get_Data writes the
		// current in-memory state first.
		Truck_data._data = Get_Data();
		Result_Data._resultdata = GetResult();
		// The Update1 key works as a first-setup flag. Only its presence is checked, and it is set
		// after the trucks, results and wheels are seeded.
		if (!PlayerPrefs.HasKey("Update1"))
		{
			// Trucks are appended to whatever list Get_Data returned. IDs run 1 to 20 in list
			// order, and categories come in blocks of five: ProStock 1 to 5, ProStreet 6 to 10,
			// SuperStreet 11 to 15, ProDiesel 16 to 20.
			Truck_data._data.Add(new TruckInventory(TruckName[0], 1, 29, 55, 75, 90, 100, 100, 0.2f, 0.6f, 0.9f, 3550, 550, 2500, TruckCategory.ProStock, 4800f));
			Truck_data._data.Add(new TruckInventory(TruckName[1], 2, 31, 56, 76, 92, 101, 155, 0.2f, 0.6f, 0.8f, 3650, 575, 2750, TruckCategory.ProStock, 4800f));
			Truck_data._data.Add(new TruckInventory(TruckName[2], 3, 29, 53, 76, 89, 101, 155, 0.2f, 0.6f, 0.9f, 3500, 550, 2500, TruckCategory.ProStock, 4800f));
			Truck_data._data.Add(new TruckInventory(TruckName[3], 4, 30, 54, 77, 90, 101, 155, 0.2f, 0.6f, 0.9f, 3555, 550, 2500, TruckCategory.ProStock, 4800f));
			Truck_data._data.Add(new TruckInventory(TruckName[4], 5, 28, 54, 77, 90, 101, 155, 0.2f, 0.6f, 0.9f, 3550, 550, 2500, TruckCategory.ProStock, 4700f));
			Truck_data._data.Add(new TruckInventory(TruckName[5], 6, 38, 65, 85, 97, 110, 155, 0.3f, 0.7f, 0.8f, 3750, 650, 13500, TruckCategory.ProStreet, 4500f));
			Truck_data._data.Add(new TruckInventory(TruckName[6], 7, 39, 66, 86, 98, 111, 155, 0.3f, 0.7f, 0.8f, 3800, 675, 13750, TruckCategory.ProStreet, 4700f));
			Truck_data._data.Add(new TruckInventory(TruckName[7], 8, 40, 67, 88, 99, 111, 155, 0.3f, 0.8f, 0.8f, 3850, 680, 13750, TruckCategory.ProStreet, 4500f));
			Truck_data._data.Add(new TruckInventory(TruckName[8], 9, 38, 64, 86, 98, 109, 155, 0.3f, 0.7f, 0.8f, 3750, 650, 13500, TruckCategory.ProStreet, 4300f));
			// This literal name is the same text as TruckName[9].
			Truck_data._data.Add(new TruckInventory("XDP", 10, 38, 65, 85, 97, 110, 155, 0.3f, 0.7f, 0.8f, 3750, 650, 13500, TruckCategory.ProStreet, 4200f));
			Truck_data._data.Add(new TruckInventory(TruckName[10], 11, 45, 70, 90, 105, 115, 155, 0.4f, 0.8f, 0.8f, 3900, 700, 23500, TruckCategory.SuperStreet, 4000f));
			Truck_data._data.Add(new TruckInventory(TruckName[11], 12, 49, 75, 92, 107, 122, 155, 0.4f, 0.9f, 0.8f, 3900, 725, 23750, TruckCategory.SuperStreet, 3900f));
			Truck_data._data.Add(new TruckInventory(TruckName[12], 13, 50, 75, 92, 110, 120, 155, 0.4f, 0.9f, 0.8f, 3950, 725, 23750, TruckCategory.SuperStreet, 3800f));
			Truck_data._data.Add(new TruckInventory(TruckName[13], 14, 45, 70, 90, 105, 115, 155, 0.4f, 0.8f, 0.8f, 3900, 700, 23500, TruckCategory.SuperStreet, 3700f));
			Truck_data._data.Add(new TruckInventory(TruckName[14], 15, 44, 72, 90, 104, 115, 155, 0.4f, 0.8f, 0.8f, 3900, 700, 23500, TruckCategory.SuperStreet, 3500f));
			Truck_data._data.Add(new TruckInventory(TruckName[15], 16, 50, 74, 96, 112, 121, 155, 0.5f, 1f, 0.8f, 4000, 750, 57500, TruckCategory.ProDiesel, 3300f));
			Truck_data._data.Add(new TruckInventory(TruckName[16], 17, 52, 78, 97, 115, 125, 155, 0.5f, 1f, 0.8f, 4050, 755, 57750, TruckCategory.ProDiesel, 3300f));
			Truck_data._data.Add(new TruckInventory(TruckName[17], 18, 52, 75, 95, 112, 123, 155, 0.5f, 1f, 0.8f, 4000, 750, 57500, TruckCategory.ProDiesel, 3200f));
			Truck_data._data.Add(new TruckInventory(TruckName[18], 19, 50, 75, 95, 113, 122, 155, 0.5f, 1f, 0.8f, 4000, 750, 57500, TruckCategory.ProDiesel, 3150f));
			Truck_data._data.Add(new TruckInventory(TruckName[19], 20, 51, 76, 95, 112, 123, 155, 0.5f, 1f, 0.8f, 4000, 750, 57500, TruckCategory.ProDiesel, 3400f));
			// Starting coins, which replace any value Get_Data loaded.
			PlayerCoins = 5500;
			// Uses _raceDesc, already filled by SetRaceDetails, to seed one result per race.
			SetResultData();
			SetDataOfEachTruck();
			// The flag is set before saving, so the PlayerPrefs.Save call inside Save_Data flushes
			// the flag and the seeded data together.
			PlayerPrefs.SetString("Update1", "UpdatePlayerPref");
			Save_Data();
		}
		// A separate one-time step that sets SavedGems to 6 and marks itself done with GemsUpdate.
		// It does not depend on the first-setup flag, so it also runs on installs that were
		// already set up.
		if (!PlayerPrefs.HasKey("GemsUpdate"))
		{
			PlayerPrefs.SetInt("SavedGems", 6);
			PlayerPrefs.SetInt("GemsUpdate", 1);
			Save_Data();
		}
	}

	/// <summary>
	/// Wheel 1 has 0 as its third argument and is the wheel SetDataOfEachTruck marks bought and
	/// selected on every truck. For the others that argument rises from 1000 to 1200.
	/// </summary>
	private void SetWheelDetails()
	{
		_wheelinventory = new List<WheelInventory>();
		_wheelinventory.Add(new WheelInventory("BEAST", 1, 0));
		_wheelinventory.Add(new WheelInventory("BAUSS", 2, 1000));
		_wheelinventory.Add(new WheelInventory("BAUSS YELLOW", 3, 1030));
		_wheelinventory.Add(new WheelInventory("DRIFT FP", 4, 1050));
		_wheelinventory.Add(new WheelInventory("EVADE FP", 5, 1080));
		_wheelinventory.Add(new WheelInventory("FALLOUT FP", 6, 1100));
		_wheelinventory.Add(new WheelInventory("HAVOC FP", 7, 1140));
		_wheelinventory.Add(new WheelInventory("NIGHTMARE FP", 8, 1170));
		_wheelinventory.Add(new WheelInventory("ZULU SF", 9, 1200));
	}

	/// <summary>
	/// Appends a new result for every race ID from 1 to 35, marked not complete with a zero value,
	/// then saves. Because it appends, a second call would add duplicate entries; it is reached
	/// only from the first-setup block.
	/// </summary>
	private void SetResultData()
	{
		foreach (RaceDescription item in _raceDesc)
		{
			Result_Data._resultdata.Add(new RaceResult(item.Name, item.ID, false, 0));
		}
		SaveResult();
	}

	/// <summary>
	/// Career IDs run 1 to 16 in list order, which getCareerDetails relies on. ROOKIE holds 1 to 5,
	/// CLUB 6 to 11 and PRO 12 to 16, and the third argument counts the stage within its mode from
	/// 1.
	/// </summary>
	private void SetCareerDetails()
	{
		CareerData._careerdata = new List<CareerDesciption>();
		CareerData._careerdata.Add(new CareerDesciption(1, CareerMode.ROOKIE, 1, 50, 500, 45, 2420));
		CareerData._careerdata.Add(new CareerDesciption(2, CareerMode.ROOKIE, 2, 50, 500, 78, 2600));
		CareerData._careerdata.Add(new CareerDesciption(3, CareerMode.ROOKIE, 3, 50, 500, 85, 2800));
		CareerData._careerdata.Add(new CareerDesciption(4, CareerMode.ROOKIE, 4, 50, 500, 90, 2850));
		CareerData._careerdata.Add(new CareerDesciption(5, CareerMode.ROOKIE, 5, 50, 500, 92, 2994));
		CareerData._careerdata.Add(new CareerDesciption(6, CareerMode.CLUB, 1, 100, 550, 66, 2445));
		CareerData._careerdata.Add(new CareerDesciption(7, CareerMode.CLUB, 2, 100, 550, 87, 2846));
		CareerData._careerdata.Add(new CareerDesciption(8, CareerMode.CLUB, 3, 100, 550, 107, 3200));
		CareerData._careerdata.Add(new CareerDesciption(9, CareerMode.CLUB, 4, 100, 550, 111, 3260));
		CareerData._careerdata.Add(new CareerDesciption(10, CareerMode.CLUB, 5, 100, 550, 115, 3400));
		CareerData._careerdata.Add(new CareerDesciption(11, CareerMode.CLUB, 6, 100, 550, 129, 3415));
		CareerData._careerdata.Add(new CareerDesciption(12, CareerMode.PRO, 1, 100, 575, 143, 4550));
		CareerData._careerdata.Add(new CareerDesciption(13, CareerMode.PRO, 2, 100, 575, 145, 4600));
		CareerData._careerdata.Add(new CareerDesciption(14, CareerMode.PRO, 3, 100, 575, 150, 4700));
		CareerData._careerdata.Add(new CareerDesciption(15, CareerMode.PRO, 4, 100, 575, 155, 4800));
		CareerData._careerdata.Add(new CareerDesciption(16, CareerMode.PRO, 5, 100, 575, 160, 5000));
	}

	/// <summary>
	/// Race IDs run 1 to 35 and equal list position plus one, which GetRaceDetails and
	/// VictoryComplete rely on. IDs 2 to 9, 10 to 17, 18 to 26 and 27 to 34 are the four
	/// truck-class blocks that PostLevelAchievements counts, while 1 and 35 accept any class.
	/// </summary>
	private void SetRaceDetails()
	{
		_raceDesc = new List<RaceDescription>();
		_raceDesc.Add(new RaceDescription(1, RaceName.QuickRace, TruckCategory.any, "QUICK RACE", string.Empty, 0, 500, InventoryType.None, 30, 2000));
		_raceDesc.Add(new RaceDescription(2, RaceName.ROOKIE_RACE, TruckCategory.ProStock, "ROOKIE", "MUST USE PRO STOCK TRUCK TO ENTER.", 250, 550, InventoryType.None, 50, 2435));
		_raceDesc.Add(new RaceDescription(3, RaceName.ROOKIE_RACE, TruckCategory.ProStock, "HEATING UP", "MUST USE PRO STOCK TRUCK TO ENTER.", 250, 550, InventoryType.None, 64, 2536));
		_raceDesc.Add(new RaceDescription(4, RaceName.ROOKIE_RACE, TruckCategory.ProStock, "17 SEC CLUB", "MUST USE PRO STOCK TRUCK TO ENTER.", 275, 580, InventoryType.None, 62, 2500));
		_raceDesc.Add(new RaceDescription(5, RaceName.ROOKIE_RACE, TruckCategory.ProStock, "15 SEC CLUB", "MUST USE PRO STOCK TRUCK TO ENTER.", 275, 580, InventoryType.None, 68, 2603));
		_raceDesc.Add(new RaceDescription(6, RaceName.ROOKIE_RACE, TruckCategory.ProStock, "BIG  COMPETITION", "MUST USE PRO STOCK TRUCK TO ENTER.", 280, 590, InventoryType.None, 77, 2704));
		_raceDesc.Add(new RaceDescription(7, RaceName.ROOKIE_RACE, TruckCategory.ProStock, "COOL AIR", "INTERCOOLER MUST BE INSTALLED.  MUST USE PRO STOCK TRUCK TO ENTER.", 285, 595, InventoryType.Turbo_InterCooler, 80, 2800));
		_raceDesc.Add(new RaceDescription(8, RaceName.ROOKIE_RACE, TruckCategory.ProStock, "GULP GULP", "FUEL PUMP MUST BE INSTALLED.  MUST USE PRO STOCK TRUCK TO ENTER.", 290, 600, InventoryType.Fuel_Pump, 85, 2850));
		_raceDesc.Add(new RaceDescription(9, RaceName.ROOKIE_RACE, TruckCategory.ProStock, "TURBO PULL", "TURBO MUST BE INSTALLED.  MUST USE PRO STOCK TRUCK TO ENTER.", 300, 605, InventoryType.Turbo_Turbo, 90, 2900));
		_raceDesc.Add(new RaceDescription(10, RaceName.T26_AMERICAN_FORCE, TruckCategory.ProStreet, "AMERICAN FORCE", "MUST USE AMERICAN FORCE TRUCK TO ENTER.", 350, 700, InventoryType.None, 60, 2440));
		_raceDesc.Add(new RaceDescription(11, RaceName.T26_200_FEET, TruckCategory.ProStreet, "THE STUD", "MUST USE PRO STREET TRUCK TO ENTER.", 350, 700, InventoryType.None, 65, 2594));
		_raceDesc.Add(new RaceDescription(12, RaceName.T26_250_FEET, TruckCategory.ProStreet, "BIG COMPETITION", "MUST USE PRO STREET TRUCK TO ENTER.", 350, 700, InventoryType.None, 78, 2783));
		_raceDesc.Add(new RaceDescription(13, RaceName.T26_300_FEET, TruckCategory.ProStreet, "BUCKLE UP", "MUST USE PRO STREET TRUCK TO ENTER.", 360, 715, InventoryType.None, 80, 2845));
		_raceDesc.Add(new RaceDescription(14, RaceName.T26_DRAG_RUN, TruckCategory.ProStreet, "DRAG RUN", "MUST USE PRO STREET TRUCK TO ENTER.", 365, 720, InventoryType.None, 87, 2900));
		_raceDesc.Add(new RaceDescription(15, RaceName.T26_INTERNALLY_STRONG, TruckCategory.ProStreet, "INTERNAL STRONG", "ENGINE RODS MUST BE INSTALLED.  MUST USE PRO STREET TRUCK TO ENTER.", 370, 730, InventoryType.Engine_Rod, 92, 2999));
		_raceDesc.Add(new RaceDescription(16, RaceName.T26_POWER_PULL, TruckCategory.ProStreet, "POWER PULL", "MUST USE PRO STREET TRUCK TO ENTER.", 380, 740, InventoryType.None, 105, 3120));
		_raceDesc.Add(new RaceDescription(17, RaceName.T26_TUNED_UP, TruckCategory.ProStreet, "TUNED UP", "BULLY DOG TUNER MUST BE INSTALLED.MUST USE PRO STREET TRUCK TO ENTER.", 400, 765, InventoryType.Fuel_BDXTuner, 110, 3427));
		_raceDesc.Add(new RaceDescription(18, RaceName.T30_STAINLESS_DIESEL, TruckCategory.SuperStreet, "DIESEL", "MUST USE STAINLESS DIESEL TRUCK TO ENTER.", 450, 1000, InventoryType.None, 75, 2720));
		_raceDesc.Add(new RaceDescription(19, RaceName.T30_200_FEET, TruckCategory.SuperStreet, "THE STUD", "MUST USE SUPER STREET TRUCK TO ENTER.", 450, 1000, InventoryType.None, 79, 2745));
		_raceDesc.Add(new RaceDescription(20, RaceName.T30_300_FEET, TruckCategory.SuperStreet, "BUCKLE UP", "MUST USE SUPER STREET TRUCK TO ENTER.", 450, 1000, InventoryType.None, 112, 2879));
		_raceDesc.Add(new RaceDescription(21, RaceName.T30_DRAG_RUN, TruckCategory.SuperStreet, "DRAG RUN", "MUST USE SUPER STREET TRUCK TO ENTER.", 460, 1020, InventoryType.None, 118, 3000));
		_raceDesc.Add(new RaceDescription(22, RaceName.T30_COOL_MIST, TruckCategory.SuperStreet, "COOL MIST", "MUST INSTALL WATER INJECTION.  MUST USE SUPER STREET TRUCK TO ENTER.", 470, 1040, InventoryType.Fuel_Injectors, 125, 3050));
		_raceDesc.Add(new RaceDescription(23, RaceName.T30_P2R_TRUCK, TruckCategory.SuperStreet, "P2R TRUCK", "MUST USE P2R TRUCK TO ENTER.", 480, 1060, InventoryType.None, 126, 2999));
		_raceDesc.Add(new RaceDescription(24, RaceName.T30_POWER_PULL, TruckCategory.SuperStreet, "POWER PULL", "MUST USE SUPER STREET TRUCK TO ENTER.", 480, 1070, InventoryType.None, 130, 3120));
		_raceDesc.Add(new RaceDescription(25, RaceName.T30_TORQUE_RUN, TruckCategory.SuperStreet, "TORQUE PULL", "MUST INSTALL KT PERFORMANCE TORQUE CONVERTOR.  MUST USE SUPER STREET TRUCK TO ENTER.", 485, 1075, InventoryType.Transmissions_Converter, 90, 4605));
		_raceDesc.Add(new RaceDescription(26, RaceName.T30_350_FEET, TruckCategory.SuperStreet, "THE 1320", "MUST USE SUPER STREET TRUCK TO ENTER.", 490, 1090, InventoryType.None, 90, 4600));
		_raceDesc.Add(new RaceDescription(27, RaceName.PM_350_FEET, TruckCategory.ProDiesel, "THE 1320", "MUST USE PRO DIESEL TRUCK TO ENTER.", 550, 1500, InventoryType.None, 90, 2650));
		_raceDesc.Add(new RaceDescription(28, RaceName.PM_400_FEET, TruckCategory.ProDiesel, "DRAG RACING PRO", "MUST USE PRO DIESEL TRUCK TO ENTER.", 550, 1500, InventoryType.None, 92, 2975));
		_raceDesc.Add(new RaceDescription(29, RaceName.PM_COLD_AIR, TruckCategory.ProDiesel, "COOL AIR", "MUST INSTALL INTERCOOLER.  MUST USE PRO DIESEL TRUCK TO ENTER.", 550, 1500, InventoryType.Turbo_InterCooler, 94, 3251));
		_raceDesc.Add(new RaceDescription(30, RaceName.PM_GULP_GULP, TruckCategory.ProDiesel, "GULP GULP", "MUST INSTALL FUEL PUMP.  MUST USE PRO DIESEL TRUCK TO ENTER.", 555, 1505, InventoryType.Fuel_Pump, 119, 3245));
		_raceDesc.Add(new RaceDescription(31, RaceName.PM_GRIP_RUN, TruckCategory.ProDiesel, "GRIP RUN", "MUST USE PRO DIESEL TRUCK TO ENTER.", 560, 1510, InventoryType.None, 130, 3347));
		_raceDesc.Add(new RaceDescription(32, RaceName.PM_BIG_BOOST, TruckCategory.ProDiesel, "BIG BOOST", "MUST INSTALL TURBO.  MUST USE PRO DIESEL TRUCK TO ENTER.", 565, 1520, InventoryType.Turbo_Turbo, 129, 4033));
		_raceDesc.Add(new RaceDescription(33, RaceName.PM_BULLY_DOG, TruckCategory.ProDiesel, "BULLY DOG", "MUST USE BULLY DOG TRUCK TO ENTER.", 575, 1525, InventoryType.None, 150, 4790));
		_raceDesc.Add(new RaceDescription(34, RaceName.PM_12_SEC_CLUB, TruckCategory.ProDiesel, "FULL THROTTLE", "MUST USE PRO DIESEL TRUCK TO ENTER.", 580, 1530, InventoryType.None, 160, 5000));
		_raceDesc.Add(new RaceDescription(35, RaceName.OnlineRace, TruckCategory.any, "Online RACE", string.Empty, 0, 500, InventoryType.None, 30, 2000));
	}

	/// <summary>
	/// Takes a zero-based position, not a race ID: num 0 returns race ID 1 and num 34 returns ID
	/// 35. Anything outside 0 to 34 throws ArgumentOutOfRangeException.
	/// </summary>
	public RaceDescription GetRaceDetails(int num)
	{
		return _raceDesc[num];
	}

	/// <summary>
	/// Takes the one-based career ID and subtracts one, so num 7 reads index 6, the CLUB stage 2
	/// entry. A num of 0 or above 16 throws.
	/// </summary>
	public CareerDesciption getCareerDetails(int num)
	{
		return CareerData._careerdata[num - 1];
	}

	/// <summary>
	/// Resets every truck to full service levels and default tuning, and gives each truck the wheel
	/// list with wheel 1 owned and selected.
	/// </summary>
	public void SetDataOfEachTruck()
	{
		foreach (TruckInventory item in Truck_data._data)
		{
			item.Fuel = ServiceController.FuelMax;
			item.EngineOil = ServiceController.EngineOilMax;
			item.GearOil = ServiceController.GearMax;
			item.Damper = 5200;
			item.MinEngineRpm = 550;
			item.MaxEngineRPM = 4550;
			item.FinalGear = 3.5f;
			item.ShiftDuration = 0.5f;
			item.ShiftUpRPm = 3000;
			// ToList gives each truck its own list, but the WheelInventory objects inside it are
			// the same instances for all trucks while in memory. So marking wheel 1 on the first
			// truck already marks it for the rest.
			item.wheelInventoryinfo = _wheelinventory.ToList();
			foreach (WheelInventory wheel in item.wheelInventoryinfo)
			{
				if (wheel._wheelid == 1)
				{
					wheel._isbuy = true;
					wheel._isselected = true;
				}
			}
		}
		Debug.Log("works");
	}

	/// <summary>
	/// Reloads trucks from PlayerPrefs before editing, so unsaved in-memory truck changes are
	/// replaced by the stored ones. Every truck with _isselected set gets the new tuning; if none
	/// is selected, nothing changes but the data is still saved.
	/// </summary>
	public void SaveGarage(int Damp, float finalgear, int minrpm, int maxrpm, float shiftduration, int shiftup)
	{
		Truck_data._data = Get_Data();
		foreach (TruckInventory item in Truck_data._data)
		{
			if (item._isselected)
			{
				item.Damper = Damp;
				item.MaxEngineRPM = maxrpm;
				item.MinEngineRpm = minrpm;
				item.ShiftDuration = shiftduration;
				item.ShiftUpRPm = shiftup;
				item.FinalGear = finalgear;
			}
		}
		Save_Data();
	}

	/// <summary>
	/// Reloads trucks, then takes one unit of fuel, engine oil and gear oil from each selected
	/// truck. Nothing here stops at zero, so a value of 0 becomes -1.
	/// </summary>
	public void DeductAndSaveServices()
	{
		Truck_data._data = Get_Data();
		foreach (TruckInventory item in Truck_data._data)
		{
			if (item._isselected)
			{
				item.Fuel--;
				item.EngineOil--;
				item.GearOil--;
			}
		}
		Save_Data();
	}

	/// <summary>
	/// Writes every part level of each truck whose _TruckId matches. Unlike SaveGarage, it edits
	/// the in-memory list without reloading first. With no match nothing changes, yet Save_Data
	/// still writes everything.
	/// </summary>
	public void Data_Set(int TruckId, int _Manifold, int _PipingKit, int _Pistons, int _Rods, int _Head, int _Cam, int _Turbo, int _interCooler, int _EGR, int _injectors, int _pump, int _water, int _GTTuner, int _BDXTuner, int _Axles, int _RearEnd, int _Converter, int _BilletShafts, int _ValveBody, int _Transmissions, int _TractionBars, int _SolidSuspensions)
	{
		foreach (TruckInventory item in Truck_data._data)
		{
			if (item._TruckId == TruckId)
			{
				item._Manifold = _Manifold;
				item._PipingKit = _PipingKit;
				item._Pistons = _Pistons;
				item._Rods = _Rods;
				item._Head = _Head;
				item._Cam = _Cam;
				item._Turbo = _Turbo;
				item._interCooler = _interCooler;
				item._EGR = _EGR;
				item._injectors = _injectors;
				item._pump = _pump;
				item._water = _water;
				item._GTTuner = _GTTuner;
				item._BDXTuner = _BDXTuner;
				item._Axles = _Axles;
				item._RearEnd = _RearEnd;
				item._Converter = _Converter;
				item._BilletShafts = _BilletShafts;
				item._ValveBody = _ValveBody;
				item._Transmissions = _Transmissions;
				item._TractionBars = _TractionBars;
				item._SolidSuspensions = _SolidSuspensions;
			}
		}
		Save_Data();
	}

	/// <summary>
	/// Save_Data also writes trucks and coins, so those in-memory values are stored at the same
	/// time as the new XP.
	/// </summary>
	public void UpgradeXP()
	{
		PlayerXP += 10;
		Save_Data();
	}

	/// <summary>
	/// Keeps a running total under the RaceComp key: 40 stored plus 15 points gives 55. The total,
	/// not the increment, is sent through ScorePost with the fixed id string.
	/// </summary>
	public void SaveMileStones(int points)
	{
		PlayerPrefs.SetInt("RaceComp", PlayerPrefs.GetInt("RaceComp") + points);
		MonoSingleton<PlayServices>.Instance.ScorePost(PlayerPrefs.GetInt("RaceComp"), "CgkI6vS23YwdEAIQDg");
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reloads career data from PlayerPrefs, marks the entry whose CarrerID equals LevelId as
	/// completed, then saves. IDs 5, 11 and 16 are the last stages of ROOKIE, CLUB and PRO, and
	/// those IDs post an achievement.
	/// </summary>
	public void UnlockCareer(int LevelId)
	{
		CareerData._careerdata = GetCareerResult();
		foreach (CareerDesciption item in CareerData._careerdata)
		{
			if (item.CarrerID == LevelId)
			{
				item.Completed = true;
			}
			if (LevelId == 5)
			{
				MonoSingleton<PlayServices>.Instance.PostAchievement("CgkI6vS23YwdEAIQGg");
			}
			if (LevelId == 11)
			{
				MonoSingleton<PlayServices>.Instance.PostAchievement("CgkI6vS23YwdEAIQGw");
			}
			if (LevelId == 16)
			{
				MonoSingleton<PlayServices>.Instance.PostAchievement("CgkI6vS23YwdEAIQHA");
			}
		}
		SaveCareer();
	}

	/// <summary>
	/// LevelId is the zero-based race position used by GetRaceDetails, so LevelId 0 marks race ID
	/// 1. Results are reloaded first, and they are saved even if no ID matched.
	/// </summary>
	public void VictoryComplete(int LevelId)
	{
		Result_Data._resultdata = GetResult();
		Debug.Log(LevelId + "RaceResult");
		foreach (RaceResult item in Result_Data._resultdata)
		{
			if (item._raceid == LevelId + 1)
			{
				item._iscomplete = true;
			}
		}
		SaveResult();
	}

	/// <summary>
	/// Counts completed races per truck class from the stored results and posts an achievement for
	/// each class whose count reaches its threshold.
	/// </summary>
	public void PostLevelAchievements()
	{
		cat1 = 0;
		cat2 = 0;
		cat3 = 0;
		cat4 = 0;
		Result_Data._resultdata = GetResult();
		foreach (RaceResult item in Result_Data._resultdata)
		{
			if (item.RaceID >= 2 && item.RaceID <= 9 && item.ISComplete)
			{
				cat1++;
			}
			if (item.RaceID >= 10 && item.RaceID <= 17 && item.ISComplete)
			{
				cat2++;
			}
			if (item.RaceID >= 18 && item.RaceID <= 26 && item.ISComplete)
			{
				cat3++;
			}
			if (item.RaceID >= 27 && item.RaceID <= 34 && item.ISComplete)
			{
				cat4++;
			}
		}
		// Each threshold equals the number of IDs in its class's range: 2 to 9 and 10 to 17 hold 8
		// each, 18 to 26 holds 9, and 27 to 34 holds 8. So an achievement is posted only when every
		// race in its range is complete.
		if (cat1 >= 8)
		{
			MonoSingleton<PlayServices>.Instance.PostAchievement("CgkI6vS23YwdEAIQHQ");
		}
		if (cat2 >= 8)
		{
			MonoSingleton<PlayServices>.Instance.PostAchievement("CgkI6vS23YwdEAIQHg");
		}
		if (cat3 >= 9)
		{
			MonoSingleton<PlayServices>.Instance.PostAchievement("CgkI6vS23YwdEAIQHw");
		}
		if (cat4 >= 8)
		{
			MonoSingleton<PlayServices>.Instance.PostAchievement("CgkI6vS23YwdEAIQIA");
		}
	}

	/// <summary>
	/// Writes the whole career object as JSON and flushes PlayerPrefs to disk.
	/// </summary>
	public void SaveCareer()
	{
		PlayerPrefs.SetString("CareerData", JsonUtility.ToJson(CareerData));
		PlayerPrefs.Save();
	}

	public void SaveResult()
	{
		PlayerPrefs.SetString("RaceData", JsonUtility.ToJson(Result_Data));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Truck JSON, coins and XP are written together, so any caller that saves trucks also stores
	/// the current PlayerCoins and PlayerXP fields.
	/// </summary>
	public void Save_Data()
	{
		PlayerPrefs.SetString("TruckData", JsonUtility.ToJson(Truck_data));
		PlayerPrefs.SetInt("SavedCoins", PlayerCoins);
		PlayerPrefs.SetInt("PlayerXP", PlayerXP);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reads the stored value rather than PlayerXP, so it lags the field until the next Save_Data.
	/// </summary>
	public int ReturnXP()
	{
		return PlayerPrefs.GetInt("PlayerXP");
	}

	/// <summary>
	/// With saved data, FromJsonOverwrite updates CareerData in place and a copy of its list is
	/// returned. Without saved data, the in-memory defaults are saved first so the key exists from
	/// then on.
	/// </summary>
	public List<CareerDesciption> GetCareerResult()
	{
		if (PlayerPrefs.HasKey("CareerData"))
		{
			string json = PlayerPrefs.GetString("CareerData");
			JsonUtility.FromJsonOverwrite(json, CareerData);
			return CareerData._careerdata.ToList();
		}
		SaveCareer();
		return CareerData._careerdata.ToList();
	}

	/// <summary>
	/// Same load-or-save pattern as GetCareerResult. Callers assign the returned copy back to
	/// Result_Data._resultdata, so that list object is replaced on each call.
	/// </summary>
	public List<RaceResult> GetResult()
	{
		if (PlayerPrefs.HasKey("RaceData"))
		{
			string json = PlayerPrefs.GetString("RaceData");
			JsonUtility.FromJsonOverwrite(json, Result_Data);
			return Result_Data._resultdata.ToList();
		}
		SaveResult();
		return Result_Data._resultdata.ToList();
	}

	/// <summary>
	/// Coins are loaded only together with existing truck data. On a fresh install PlayerCoins
	/// keeps its current value, and Save_Data writes it.
	/// </summary>
	public List<TruckInventory> Get_Data()
	{
		if (PlayerPrefs.HasKey("TruckData"))
		{
			PlayerCoins = PlayerPrefs.GetInt("SavedCoins");
			string json = PlayerPrefs.GetString("TruckData");
			JsonUtility.FromJsonOverwrite(json, Truck_data);
			return Truck_data._data.ToList();
		}
		Save_Data();
		return Truck_data._data.ToList();
	}
}
