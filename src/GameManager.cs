/*
 * Holds the race set-up state for the menu and turns a chosen race into a loaded level.
 * StartQuickRace, StartOnlineRace and StartTheRace fill LevelID, RaceCategory, EntryFee and the AI
 * speed and torque. CheckRaceStatus then tests the selected truck's class, service levels and
 * required part, and Play charges the fee or checks gems before calling Setup. Career and daily
 * races skip that check path and reach Setup after their own tests. Setup reads the selected
 * truck, counts games for the ad flag, and either connects to Photon or loads the level; truck and
 * race data are re-read from DataController at each step rather than kept.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class GameManager : MonoSingleton<GameManager>
{
    /// <summary>
    /// 0 for quick and online races, otherwise the race id given to StartTheRace; Play,
    /// CheckInventory and CheckCategory all branch on it.
    /// </summary>
    public int LevelID { get; private set; }

    public TruckCategory RaceCategory;
    TruckCategory _truckCategory;
    GameData TruckData;

    ResultData Result_Data;
    RaceDescription RDesc;
    
    public GameObject MultiplayerLoading;
    /// <summary>
    /// Set true by CheckRaceStatus once every check passes, and by DayPlay; Play needs it before
    /// charging the fee for levels 1 and up.
    /// </summary>
    bool canplay;

    public string RaceName { get; private set; }
    public string Description { get; private set; }
    public int EntryFee { get; private set; }
    public int GoalScore { get; private set; }
    public float DragWeight;

    [HideInInspector] 
    public CareerDesciption crd;

    public GameObject MainMenuCanvas;

    public GameObject VictoryImage;

    public int AISpeed;

    public bool IsGameEnd;
    /// <summary>
    /// Instance is assigned in Awake so other components can already reach it from their own Start.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Caches the shared GameData object and refreshes its truck list from the saved data.
    /// </summary>
    void Start()
    {
        TruckData = DataController.Instance.Truck_data;
        TruckData._data = DataController.Instance.Get_Data();
    }

    /// <summary>
    /// Result ids are one-based, so _id 0 matches _raceid 1. The image is hidden first, so a race
    /// with no result entry leaves it off; if several entries match, the last one decides.
    /// </summary>
    public void OpenVictory(int _id)
    {
        Result_Data = DataController.Instance.Result_Data;
        Result_Data._resultdata = DataController.Instance.GetResult();

        VictoryImage.SetActive(false);
        
        foreach (var item in Result_Data._resultdata)
        {
            if (_id == item._raceid-1)
            {
                Debug.Log(item._iscomplete);
                VictoryImage.SetActive(item._iscomplete);
            }
        }
    }
    /// <summary>
    /// Unit label passed to ShowRaceMessage; every start method sets it to "Seconds".
    /// </summary>
    string type;
    public Text Torquetext;
    public int TorqueValue;
    public GameCategory gameType;
    public InputField PlayerNameInput;
    public bool VisualWeightMove;
    public bool isOnline;
    InventoryType inv;

    int CareerID;
    public int truck_Mass;
    /// <summary>
    /// Quick race uses race details entry 0 for class and fee, but takes AI speed and torque from
    /// the player's XP rather than from the race description.
    /// </summary>
    public void StartQuickRace()
    {
        // Ends any Photon session and clears isOnline before the offline race is set up.
        CancelMultiplayer();
        RDesc = DataController.Instance.GetRaceDetails(0);
        isOnline = false;

        LevelID = 0;
        RaceCategory = RDesc.TruckCategories;
        EntryFee = RDesc.EntryFee;
      
        TruckData._data = DataController.Instance.Get_Data();

        type = "Seconds";
        AllocateSpeed();
        CheckRaceStatus();
    }


    /// <summary>
    /// The online race needs at least 2 saved gems here and again in Play. Race details entry 34
    /// supplies class and fee, and the typed player name is stored before the truck checks run.
    /// </summary>
    public void StartOnlineRace()
    {
        if (PlayerPrefs.GetInt("SavedGems") >= 2)
        {
            RDesc = DataController.Instance.GetRaceDetails(34);
            isOnline = true;
            LevelID = 0;
            RaceCategory = RDesc.TruckCategories;
            EntryFee = RDesc.EntryFee;
            TruckData._data = DataController.Instance.Get_Data();

            type = "Seconds";
            PlayerPrefs.SetString("OnlinePlayerNAme", PlayerNameInput.text);
            Debug.Log(PlayerNameInput.text);
            AllocateSpeed();
            CheckRaceStatus();
        }
        else
        {
            Message.instance.AppearMessage("You dont have 2 Gems to enter the Race");
        }
       
    }

    /// <summary>
    /// XP is integer-divided by 100 to pick a tier, e.g. 350 XP gives tier 3, AISpeed 70 to 99 and
    /// torque 2600 to 2949, since the int Random.Range excludes its maximum. Tiers 0 and 1 and any
    /// negative result share the lowest band; 11 and above share the highest.
    /// </summary>
    void AllocateSpeed()
    {
        int _xp = DataController.Instance.ReturnXP() / 100;
       
        if (_xp <= 1)
        {
            AISpeed = Random.Range(40, 67);
            TorqueValue = Random.Range(2100, 2450);
        }
        else if (_xp==2)
        {
            AISpeed = Random.Range(60, 85);
            TorqueValue = Random.Range(2400, 2750);
        }
        else if (_xp == 3)
        {
            AISpeed = Random.Range(70, 100);
            TorqueValue = Random.Range(2600, 2950);
        }
        else if (_xp == 4)
        {
            AISpeed = Random.Range(80, 115);
            TorqueValue = Random.Range(2800, 3150);
        }
        else if (_xp == 5)
        {
            AISpeed = Random.Range(90, 120);
            TorqueValue = Random.Range(3000, 3350);
        }
        else if (_xp == 6)
        {
            AISpeed = Random.Range(100, 130);
            TorqueValue = Random.Range(3100, 3550);
        }
        else if (_xp == 7)
        {
            AISpeed = Random.Range(110, 140);
            TorqueValue = Random.Range(3200, 3750);
        }
        else if (_xp == 8)
        {
            AISpeed = Random.Range(120, 145);
            TorqueValue = Random.Range(3500, 4150);
        }
        else if (_xp == 9)
        {
            AISpeed = Random.Range(130, 150);
            TorqueValue = Random.Range(3700, 4350);
        }
        else if (_xp == 10)
        {
            AISpeed = Random.Range(135, 155);
            TorqueValue = Random.Range(3900, 4550);
        }
        else if (_xp>=11)
        {
            AISpeed = Random.Range(140, 160);
            TorqueValue = Random.Range(4000, 5000);
        }
        Debug.Log("XP Race:"+_xp+" "+AISpeed+" "+TorqueValue);
    }

    /// <summary>
    /// Numbered races take AI speed and torque straight from the race description instead of from
    /// XP.
    /// </summary>
    public void StartTheRace(int _id)
    {
        CancelMultiplayer();
        RDesc = DataController.Instance.GetRaceDetails(_id);
        isOnline = false;
        LevelID = _id;
        RaceCategory = RDesc.TruckCategories;
        EntryFee = RDesc.EntryFee;
        AISpeed = RDesc.AIScore;
        TorqueValue = RDesc.AITorque;
        TruckData._data = DataController.Instance.Get_Data();

        type = "Seconds";
        CheckRaceStatus();
    }

    /// <summary>
    /// Looks up the part the race at LevelID requires and checks that the selected truck holds at
    /// least one of it; None always passes. Returns false if no truck is selected or the
    /// requirement type has no branch.
    /// </summary>
    bool CheckInventory()
    {
        RDesc = DataController.Instance.GetRaceDetails(LevelID);
        inv = RDesc.IType;

        bool hasPart = false;
        TruckData._data = DataController.Instance.Get_Data();

        foreach (var item in TruckData._data)
        {
            if (item._isselected)
            {
                Debug.Log(item._interCooler + "intercooler");
                Debug.Log(inv+" inv ");
                if (inv == InventoryType.None)
                {
                    hasPart = true;
                }
                else if (inv == InventoryType.Turbo_InterCooler)
                {
                    hasPart = item._interCooler > 0;
                }
                else if (inv == InventoryType.Fuel_Pump)
                {
                    hasPart = item._pump > 0;
                }
                else if (inv == InventoryType.Engine_Rod)
                {
                    hasPart = item._Rods > 0;
                }
                else if (inv == InventoryType.Fuel_Injectors)
                {
                    hasPart = item._injectors > 0;
                }
                else if (inv == InventoryType.Turbo_InterCooler)
                {
                    hasPart = item._interCooler > 0;
                }
                else if (inv == InventoryType.Fuel_Pump)
                {
                    hasPart = item._pump > 0;
                }
                else if (inv == InventoryType.Turbo_Turbo)
                {
                    hasPart = item._Turbo > 0;
                }
                else if (inv == InventoryType.Fuel_BDXTuner)
                {
                    hasPart = item._BDXTuner > 0;
                }
                else if (inv == InventoryType.Transmissions_Converter)
                {
                    hasPart = item._Converter > 0;
                }
            }
        }
        Debug.Log(hasPart);
        return hasPart;
    }

    /// <summary>
    /// Uses the device's local day: Monday, Wednesday and Friday admit any selected truck; each
    /// other day admits only one class. With no selected truck the result is false.
    /// </summary>
    bool CheckDayInventory()
    {
        System.DayOfWeek _Day = System.DateTime.Now.DayOfWeek;
        bool canEnter = false;

        TruckData._data = DataController.Instance.Get_Data();

        foreach (var item in TruckData._data)
        {
            if (item._isselected)
            {
                if (_Day == System.DayOfWeek.Monday || _Day == System.DayOfWeek.Wednesday || _Day == System.DayOfWeek.Friday)
                {
                    canEnter = true;
                }
                else if (_Day == System.DayOfWeek.Tuesday)
                {
                    canEnter = item._tc == TruckCategory.ProStock;
                }
                else if (_Day == System.DayOfWeek.Thursday)
                {
                    canEnter = item._tc == TruckCategory.ProStreet;
                }
                else if (_Day == System.DayOfWeek.Saturday)
                {
                    canEnter = item._tc == TruckCategory.SuperStreet;
                }

                else if (_Day == System.DayOfWeek.Sunday)
                {
                    canEnter = item._tc == TruckCategory.ProDiesel;
                }
            }
        }
        return canEnter;
    }
    /// <summary>
    /// Offline races at level 1 or above need canplay and a paid fee; quick races (LevelID 0,
    /// offline) start with no fee or canplay check.
    /// </summary>
    public void Play()
    {
        gameType = GameCategory.Normal;
        Message.instance.CloseMessageBox();
        // isOnline is tested here so online races, whose LevelID is 0, do not fall into the free
        // quick-race branch below.
        if ((LevelID >= 1 && canplay) || isOnline)
        {
            
            if (!isOnline)
            {
                // Setup only runs when DeductAmount reports the entry fee was paid.
                if (ShopInventory.Instance.DeductAmount(EntryFee))
                {
                    Setup();
                }
            }
            else
            {
                // Gems are only checked here, not deducted.
                if (PlayerPrefs.GetInt("SavedGems") >= 2)
                {
                    Setup();
                }
                else {
                    Message.instance.AppearMessage("You dont have enough gems");
                }
               
            }
           
        }
        else if (LevelID <= 0)
        {
            Setup();
        }
    }

    /// <summary>
    /// Career race settings come from CareerManager's current CareerID, with Goal used as AI speed.
    /// Only the entry fee gates it; no class, service or part checks run.
    /// </summary>
    public void PlayCareer()
    {
        CancelMultiplayer();
        crd = DataController.Instance.getCareerDetails(CareerManager.Instance.CareerID);
        isOnline = false;
        gameType = GameCategory.Career;
        EntryFee = crd.Entryfee;
        AISpeed = crd.Goal;
        TorqueValue = crd.CareerAITORQUE;
        if (ShopInventory.Instance.DeductAmount(EntryFee))
        {
            Setup();

        }
    }
    public void DayPlay()
    {
        CancelMultiplayer();
        // The day's class rule is the only check; AI values come from XP as in quick races.
        if (CheckDayInventory())
        {
            gameType = GameCategory.Daily;
            isOnline = false;
            canplay = true;
            AllocateSpeed();
             Setup();
        }
        else
        {
            Message.instance.AppearMessage("YOU MUST HAVE RIGHT CLASS TRUCK TO ENTER THIS RACE");
        }

    }

    /// <summary>
    /// Reads the selected truck's six power values and sets truck_Mass from its id, then handles
    /// service deduction, the ad flag and the online or offline launch.
    /// </summary>
    public void Setup()
    {

        TruckData._data = DataController.Instance.Get_Data();
        foreach (var item in TruckData._data)
        {
            if (item._isselected)
            {
                Engine _e = new Engine();
                _e.powerArray[0] = item._power1;
                _e.powerArray[1] = item._power2;
                _e.powerArray[2] = item._power3;
                _e.powerArray[3] = item._power4;
                _e.powerArray[4] = item._power5;
                _e.powerArray[5] = item._power6;
                // If several trucks were marked selected, the last one's mass is kept.
                truck_Mass = CheckMass(item._TruckId);
            }
        }
        Message.instance.CloseMessageBox();

        // Services are deducted only for offline normal races; career and daily races keep them.
        if (gameType == GameCategory.Normal)
        {
            if (!isOnline)
            {
                DataController.Instance.DeductAndSaveServices();
            }
        }
        timeToDisplayAds = false;
        InterstitialAd.SetActive(false);
        // GameEnds counts Setup calls, so the ad flag is raised on the 5th, 10th and so on.
        GameEnds++;
        Debug.Log(GameEnds+"Time to display ad");
        if (GameEnds % 5 == 0)
        {
            timeToDisplayAds = true;
        }
        // While firsttime is false, the first Setup also raises the flag and then sets firsttime.
        if (!firsttime)
        {
            timeToDisplayAds = true;
            firsttime = true;
        }
        // Online: shows the loading panel and asks Photon to connect; the query only logs the
        // selected trucks as JSON.
        if (isOnline)
        {
            MultiplayerLoading.SetActive(true);
            Linker.Instance.PhotonController.Connect();
            
            var _trucks = from x in DataController.Instance.Truck_data._data
                         where x._isselected == true
                         select x;

            foreach (var item in _trucks.ToList())
            {
                Debug.Log(JsonUtility.ToJson(item));
            }

        }
        else
        {
            LoadingBar.Instance.LoadLevel01();
        }

       

    }

    public void CancelMultiplayer()
    {        
        // Ends any Photon game, hides the loading panel and clears the online flag; every offline
        // start path calls this first.
        Linker.Instance.PhotonController.EndGame();
        MultiplayerLoading.SetActive(false);
        isOnline = false;
    }

    public int CheckMass(int truckId)
    {
        // Truck ids are one-based, so id 1 reads masses[0]; id 0 or an id past the array end
        // throws.
        int temp = DataController.masses[truckId-1];

        Debug.Log(temp+" Truck Mass");

        return temp;
    }

    /// <summary>
    /// Checks the selected truck in order: class, then service levels (fuel, engine oil and gear
    /// oil all above 0), then the required part. Only when all pass is canplay set and the race
    /// message shown; each failure shows its own message instead.
    /// </summary>
    public void CheckRaceStatus()
    {
        TruckData = DataController.Instance.Truck_data;
        TruckData._data = DataController.Instance.Get_Data();

        foreach (var item in TruckData._data)
        {
            if (item._isselected)
            {
                // Stored in fields because CheckCategory reads them rather than taking parameters.
                _truckCategory = item._tc;
                truckID = item._TruckId;
                if (CheckCategory())
                {
                    Debug.Log(item.Fuel + " Fuel" + item.EngineOil + " " + item.GearOil);
                    if (item.Fuel <= 0 || item.EngineOil <= 0 || item.GearOil <= 0)
                    {
                        Message.instance.AppearMessage("Truck needs Service. Go to Service menu");
                    }
                    else
                    {
                        if (CheckInventory())
                        {
                            canplay = true;
                            Message.instance.ShowRaceMessage(EntryFee, GoalScore, type);
                        }
                        else
                        {
                            Message.instance.AppearMessage("You must upgrade your inventory");
                        }
                    }
                }
                else
                {
                    Message.instance.AppearMessage("You must have "+RaceclassMsg+" "+RaceCategory+" Class");
                }
            }
        }
    }

    int truckID;

    public bool timeToDisplayAds;

    string RaceclassMsg;

    /// <summary>
    /// A race of class any admits every truck; otherwise the classes must match, and level 9
    /// further requires truck id 7.
    /// </summary>
    bool CheckCategory()
    {
        Debug.Log(LevelID+"  tr id "+truckID);
        // Cleared on each call so an earlier failure's text does not appear in a later message.
        RaceclassMsg = string.Empty;
        if (RaceCategory == TruckCategory.any)
        {
            return true;
        }
        else if (RaceCategory == _truckCategory)
        {
            if (LevelID == 9)
            {
                if (truckID == 7)
                {
                    return true;
                }
                else
                {
                    // Prefixed to the class name in CheckRaceStatus's failure message.
                    RaceclassMsg = "American force Truck and ";
                    return false;
                }
            }
            
            return true;
        }
        return false;
    }


    int GameEnds;

    public bool firsttime;

    /// <summary>
    /// Fills only the name and description; the logged AI values are whatever an earlier start
    /// method left.
    /// </summary>
    public void GetRaceDetails(int _race_ID)
    {
        RDesc = DataController.Instance.GetRaceDetails(_race_ID);
        RaceName = RDesc.Name;
        Description = RDesc.Info;
        Debug.Log("AI:"+AISpeed+" "+TorqueValue);


    }

    /// <summary>
    /// Returns to the main menu, clears the online and game-end flags, and refreshes the gem label
    /// from PlayerPrefs.
    /// </summary>
    public void GameEnd()
    {
        firsttime = true;
        isOnline = false;
        IsGameEnd = false;
        MainMenuCanvas.SetActive(true);
        ShopInventory.Instance.Gemstext.text = PlayerPrefs.GetInt("SavedGems").ToString();
    }

    public GameObject InterstitialAd;

    /// <summary>
    /// Offers a rewarded video through the message box with the WatchAds case.
    /// </summary>
    void ShowRewardMessage()
    {
        Message.instance.ShowResultMessage("Watch a Video for 500 Pts", MessageboxCase.WatchAds);
    }

    bool _networkGame;
}
