/*
 * Runs a single race: Start charges online entry, loads the race or career details, spawns the
 * player's truck and an opponent, then starts a three-step countdown either at once or, inside a
 * Photon room, when BeginCountDown is called. While IsTimerCounter is on, Update accumulates
 * RaceTimeCounter, which FinishLine snapshots through SetTimer. Public flags such as stopcar,
 * CanDrive, DragWeight, FinishLineCol, IsAICarWin and AICarHitFinish are shared state, written
 * here and by FinishLine and ClampWeight through the singleton. Unload pays rewards when succes is
 * set, updates online stats, unloads the race scene and hands back to GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;


public class GamePlayController : MonoSingleton<GamePlayController>
{
    public Text gamesstartsintxt;
    /// <summary>
    /// Countdown value; Start resets it to 3 and each GameStartIn call lowers it by one, so the
    /// race begins on the third call.
    /// </summary>
    int time=3;
    [HideInInspector]
    public RaceDescription rsc;
    [HideInInspector]
    public CareerDesciption crd;
    GameData Truck_data;
    public GameObject TruckBodyContainer;
    public GameObject AIBodyContainer;
    public Transform[] SmokePlacements;
    public GameObject[] Mufflers;
    public GameObject[] Wheels;
    public GameObject[] AIWheels;
    public GameObject[] TruckPlacements;
    public GameObject[] AIPlacements;
    public GameObject[] AIWheelColliders;
    public GameObject[] WheelCollidersPlacement;

    public GameObject VehicleRoot, OpponentRoot;

    Vector3[] Aiwheeel1;
    GameObject TruckPlayerBody;
    /// <summary>
    /// Set true when the countdown reaches zero, and false by Start, InvokeGameOver and GameOver.
    /// </summary>
    public bool CanDrive;
    bool checkfinishLine;

    float Hieght;

    // if stopcar is true , truck will not move
    public bool stopcar;

    // if brake is true , brake will be applied
    public bool BrakeApply;

    // if Dragweight works as true , truck will not move
    public bool DragWeight;

    //is true when truck is reaching the end of race
    public bool FinishLineCol;
    // if this is false , if will stop the race and maker the player as winner
    public bool IsAICarWin;

    //Variable used for Race mode
    public float OpponentTimer;
    /// <summary>
    /// Holds the RaceTimeCounter value at the moment SetTimer(true) is called; OpponentTimer is the
    /// same for SetTimer(false).
    /// </summary>
    public float PlayerTimer;

    public bool AICarHitFinish;

    public Text Goal;
    public GameObject ResultPanel;

    /// <summary>
    /// RaceTimertxt is refreshed every frame while IsTimerCounter is on; OpponentText shows the
    /// opponent's time once SetTimer(false) runs.
    /// </summary>
    public Text RaceTimertxt , OpponentText;

    [Space(5)]

    public int feet;

    public GameObject FinishRaceTransform;

    // if the truck has reached the maximum speed to set brakes
    public bool ReachMaxSpeed;
    public bool DisableSlider;
    public bool HaveTruckInjectors;
    public int AIVehicleSpeed;
    GameObject AiCar;

    //to show the Ai  trucks speed
    public Text Speed;

    public Text TorqueText;

    CareerList _CareerData;
    bool SetPlayerTime;

    //timer used to set time for race
    public bool IsTimerCounter;

    /// <summary>
    /// Set from the selected truck's category in InstantiateTruck and used there to choose the
    /// muffler.
    /// </summary>
    public TruckCategory TruckCat;

    public GameObject FinishLine;

    /// <summary>
    /// All entries are switched on or off together by SetupDailyPlay; GameStartIn separately hides
    /// index 3 when the countdown ends, in every mode, so at least four entries are needed.
    /// </summary>
    public GameObject[] DailyPlayUI;

    [SerializeField]
    private TextMesh RandomnameTxt, OpponentName;

    /// <summary>
    /// SetupDailyPlay fills indices 0 to 2 with the three ranks from PlayServices.
    /// </summary>
    public Text[] DailyScoretxt;
    /// <summary>
    /// timer for race , calculating how long the race has been played
    /// </summary>
    public float RaceTimeCounter;

    /// <summary>
    /// Registration happens in Awake, which Unity runs before any Start, so Start methods of other
    /// objects can already reach Instance.
    /// </summary>
    void Awake()
    {
        MonoSingleton<GamePlayController>.Instance = this;
    }

    /// <summary>
    /// Not set in this class; Unload pays rewards and counts an online win only when it is true.
    /// </summary>
    public bool succes;

    public void Start()
    {
        // Online races are charged at start: services are deducted and saved, and the stored gem
        // and entry counters in PlayerPrefs are updated before Save persists them.
        if (MonoSingleton<GameManager>.Instance.isOnline)
        {
            MonoSingleton<DataController>.Instance.DeductAndSaveServices();
            MonoSingleton<GameManager>.Instance.MultiplayerLoading.SetActive(false);

            // Deduct 2 gems
            PlayerPrefs.SetInt("SavedGems", PlayerPrefs.GetInt("SavedGems") - 2);

            PlayerPrefs.SetInt("OnlineEntered", PlayerPrefs.GetInt("OnlineEntered") + 1);

            //If user entered atleast 1 time , get this achievement
            MonoSingleton<PlayServices>.Instance.PostAchievement("<ACHIEVEMENT_BUMP_INTO_ID>");
            // The leaderboard receives the total entry count just incremented, not a per-race
            // value.
            MonoSingleton<PlayServices>.Instance.ScorePost(PlayerPrefs.GetInt("OnlineEntered"), "<LEADERBOARD_TIMES_ENTERED_ONLINE_ID>");

            OpponentName.text = MonoSingleton<Linker>.Instance.PhotonController.OpponentName;
            PlayerPrefs.Save();
        }
        MonoSingleton<SoundManager>.Instance.BackgroundMusic.Stop();
        CanDrive = false;

       
        // get the race details
        if (MonoSingleton<GameManager>.Instance.gameType == GameCategory.Normal)
        {
            // Only Normal fills rsc and only Career fills crd; Unload reads them for those modes
            // alone.
            rsc = MonoSingleton<DataController>.Instance.GetRaceDetails(MonoSingleton<GameManager>.Instance.LevelID);
        }
        else if(MonoSingleton<GameManager>.Instance.gameType == GameCategory.Career)
        {
            crd = MonoSingleton<DataController>.Instance.getCareerDetails(MonoSingleton<CareerManager>.Instance.CareerID);
        }
       
        // instantiate the player truck
        InstantiateTruck();

        // set the position of the new truck
        transform.position = new Vector3(0, 0, 0);
        time = 3;
        SetPlayerTime = false;
        SetVehicleSpeed();
        MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance.RaceStart);


        //Set the ui for dailyplay
        if (MonoSingleton<GameManager>.Instance.gameType == GameCategory.Daily)
        {
            SetupDailyPlay(true);
        }
        else
        {
            SetupDailyPlay(false);
        }

        // Outside a room the countdown is started here; in a room only ReadyToPlay is sent, and
        // the countdown waits for BeginCountDown.
        if (!PhotonNetwork.inRoom)
        {
            // wait 1 sec to start the game
            InvokeRepeating("GameStartIn", 1f, 1f);
        }
        else
        {
            // Tell the photon controller that we are ready
            MonoSingleton<Linker>.Instance.PhotonController.ReadyToPlay();
        }
    }

    /// <summary>
    /// Starts the same repeating GameStartIn countdown that Start uses outside a Photon room.
    /// </summary>
    public void BeginCountDown()
    {
        InvokeRepeating("GameStartIn", 1f, 1f);
    }

    void Update()
    {
        if (IsTimerCounter)
        {
            //the race counter
            RaceTimeCounter += Time.deltaTime;
            // Shown with two digits on each side of the point, e.g. 7.456 becomes "07.46".
            RaceTimertxt.text = RaceTimeCounter.ToString("00.00");
        }
    }
    /// <summary>
    /// Snapshots the running RaceTimeCounter rather than stopping it; the counter keeps going while
    /// IsTimerCounter stays true.
    /// </summary>
    public void SetTimer(bool _isPlayer)
    {
        if (_isPlayer)
        {
            PlayerTimer = RaceTimeCounter;
        }
        else
        {
            OpponentTimer = RaceTimeCounter;
            OpponentText.text = RaceTimeCounter.ToString("00.00") + " sec";
        }
        Debug.Log(PlayerTimer + "vs" + OpponentTimer);
    }

    /// <summary>
    /// Builds the player's truck from the selected TruckInventory entry: hides every wheel model
    /// and muffler, spawns the body dummy under TruckBodyContainer, enables the chosen wheels and
    /// muffler, and sets both rigidbody masses. It then moves body and wheel colliders to the
    /// placement named by the dummy's tag and spawns an opponent.
    /// </summary>
    void InstantiateTruck()
    {
        Truck_data = MonoSingleton<DataController>.Instance.Truck_data;

        // disable all wheels
        foreach (GameObject _wt in Wheels)
        {
            // Each Wheels object holds one child per wheel model; all are hidden so only the
            // selected model is shown below.
            foreach (Transform _wheel in _wt.transform)
            {
                _wheel.gameObject.SetActive(false);
            }
        }

        // disable unrelated stuff
        foreach (GameObject _muff in Mufflers)
        {
            _muff.SetActive(false);
        }

        // find the active truck
        foreach (TruckInventory _ti in Truck_data._data)
        {
            if (_ti._isselected == true)
            {
                // check if the truck is active and instantiate it
                Debug.Log("Creating log truck");
                // _TruckId is one-based, so truck ID 1 uses TruckDummy[0].
                TruckPlayerBody =
                    Instantiate(MonoSingleton<TruckShop>.Instance.TruckDummy[_ti._TruckId - 1], TruckBodyContainer.transform.position,
                    TruckBodyContainer.transform.rotation);

                // used to detect category and muffler
                TruckCat = _ti._tc;

                // used to check what all things needs to be spawned
                string _checkTag = TruckPlayerBody.tag;

                // active the new truck
                TruckPlayerBody.SetActive(true);
                TruckPlayerBody.transform.parent = TruckBodyContainer.transform;

                // check and set  the category and muffler of the new truck
                CheckMuffler(_ti._tc, _checkTag);

                foreach (WheelInventory _wi in _ti.wheelInventoryinfo)
                {
                    if (_wi._isselected == true)
                    {
                        foreach (GameObject _wt in Wheels)
                        {
                            // WheelID is also one-based: WheelID 2 enables child 1 of every wheel
                            // group.
                            _wt.transform.GetChild(_wi.WheelID - 1).gameObject.SetActive(true);
                        }
                    }
                }

                // used for a special truck with injectors
                HaveTruckInjectors = _ti._TruckId == 18;

                // Both roots first get GameManager.truck_Mass; an online opponent's mass is
                // replaced below by CheckMass for its own truck.
                VehicleRoot.GetComponent<Rigidbody>().mass = MonoSingleton<GameManager>.Instance.truck_Mass;
                if (OpponentRoot != null)
                {
                    OpponentRoot.GetComponent<Rigidbody>().mass = MonoSingleton<GameManager>.Instance.truck_Mass;
                }

                // set the truck placement
                SetTruckPlacement(_checkTag);

                // instantiate the opponent car
                if (PhotonNetwork.inRoom && MonoSingleton<Linker>.Instance.PhotonController.OpponentTruck != null)
                {
                    Debug.Log("Creating opponent truck");
                    TruckInventory _t = MonoSingleton<Linker>.Instance.PhotonController.OpponentTruck;
                    Debug.Log(_t._name);
                    AiCar =
               Instantiate(MonoSingleton<TruckShop>.Instance.TruckDummy[_t._TruckId - 1],
                   AIBodyContainer.transform.position,
                   AIBodyContainer.transform.rotation);

                    OpponentRoot.GetComponent<Rigidbody>().mass = MonoSingleton<GameManager>.Instance.CheckMass(_t._TruckId);

                    string _CheckAITag = AiCar.tag;

                    AiCar.SetActive(true);
                    AiCar.transform.parent = AIBodyContainer.transform;

                    // set the wheels of the opponent truck
                    foreach (WheelInventory _wi in _t.wheelInventoryinfo)
                    {
                        if (_wi._isselected == true)
                        {
                            foreach (GameObject _wt in AIWheels)
                            {
                                Debug.Log(_wt.transform.GetChild(_wi.WheelID - 1).name + "namesss");
                                // Wheel choice for the opponent follows the same one-based WheelID
                                // rule on AIWheels.
                                _wt.transform.GetChild(_wi.WheelID - 1).gameObject.SetActive(true);
                            }
                        }


                    }

                    SetAITruckPlacements(_CheckAITag);
                }
                else
                {
                    // Passes the player's zero-based dummy index so the AI picks a different body.
                    InstantiateAIVehicle(_ti._TruckId - 1);
                }
            }
        }
    }

    /// <summary>
    /// Hides all mufflers, then enables the one for the category: ProStock uses Mufflers[0],
    /// ProStreet and SuperStreet use Mufflers[1], and ProDiesel uses Mufflers[2]; any other
    /// category leaves all hidden. The tag then picks a SmokePlacements position, and a tag not
    /// listed for that category leaves the muffler where it was, e.g. ProStock with "Placement4".
    /// </summary>
    void CheckMuffler(TruckCategory _tc, string tag)
    {
        // disable unrelated mufflers
        foreach (GameObject _muff in Mufflers)
        {
            _muff.SetActive(false);
        }

        // set the truck category to instantiate the smokemuffler accordingly
        switch (_tc)
        {
            case TruckCategory.ProStock:
                Mufflers[0].SetActive(true);
                if (tag == "Placement1" || tag == "Placement2" || tag == "Placement3")
                {
                    Mufflers[0].transform.position = SmokePlacements[0].position;
                }
                if (tag == "Placement5" || tag == "Placement6")
                {
                    Mufflers[0].transform.position = SmokePlacements[1].position;
                }
                break;

            case TruckCategory.ProStreet:
                Mufflers[1].SetActive(true);
                if (tag == "Placement4" || tag == "Placement2" || tag == "Placement1")
                {
                    Mufflers[1].transform.position = SmokePlacements[2].position;
                }
                if (tag == "Placement3")
                {
                    Mufflers[1].transform.position = SmokePlacements[3].position;
                }
                if (tag == "Placement5")
                {
                    Mufflers[1].transform.position = SmokePlacements[4].position;
                }
                break;

            // Same as ProStreet except that "Placement6" also maps to SmokePlacements[3].
            case TruckCategory.SuperStreet:
                Mufflers[1].SetActive(true);
                if (tag == "Placement4" || tag == "Placement2" || tag == "Placement1")
                {
                    Mufflers[1].transform.position = SmokePlacements[2].position;
                }
                if (tag == "Placement3" || tag == "Placement6")
                {
                    Mufflers[1].transform.position = SmokePlacements[3].position;
                }
                if (tag == "Placement5")
                {
                    Mufflers[1].transform.position = SmokePlacements[4].position;
                }
                break;

            case TruckCategory.ProDiesel:
                Mufflers[2].SetActive(true);
                if (tag == "Placement5" || tag == "Placement6")
                {
                    Mufflers[2].transform.position = SmokePlacements[5].position;
                }
                if (tag == "Placement4" || tag == "Placement3" || tag == "Placement1")
                {
                    Mufflers[2].transform.position = SmokePlacements[6].position;
                }
                break;
        }
    }

    /// <summary>
    /// Shows or hides every daily-play UI object; when shown, it labels the rival with a random
    /// entry of RandomPlayerNames and fills the three rank texts.
    /// </summary>
    public void SetupDailyPlay(bool _isActive)
    {
        foreach (GameObject UI in DailyPlayUI)
        {
            UI.SetActive(_isActive);
        }
        if (_isActive)
        {
            // Integer Random.Range excludes its upper bound, so rand lies in 0 to Length - 1.
            int rand = UnityEngine.Random.Range(0, MonoSingleton<DataController>.Instance.RandomPlayerNames.Length);
            RandomnameTxt.text = MonoSingleton<DataController>.Instance.RandomPlayerNames[rand];
            Invoke("Dailytext",2f);
            DailyScoretxt[0].text = MonoSingleton<PlayServices>.Instance.Rank1;
            DailyScoretxt[1].text = MonoSingleton<PlayServices>.Instance.Rank2;
            DailyScoretxt[2].text = MonoSingleton<PlayServices>.Instance.Rank3;

        }
    }
    
    void Dailytext()
    {
    }

    /// <summary>
    /// Picks a random dummy out of 19, shifting it off playerTruckIndex so it differs from the
    /// player's truck.
    /// </summary>
    void InstantiateAIVehicle(int playerTruckIndex)
    {
        // Integer Random.Range excludes 19, so rand is 0 to 18 and TruckDummy needs at least 19
        // entries; e.g. player index 5 and rand 5 gives 6.
        int rand = UnityEngine.Random.Range(0, 19);
        if (rand == playerTruckIndex)
        {
            // If playerTruckIndex is 18, rand becomes 19 and then wraps to 0.
            rand = rand + 1;
        }
        if(rand >= 19)
        {
            rand = 0;
        }
        AiCar = Instantiate(MonoSingleton<TruckShop>.Instance.TruckDummy[rand],
                    AIBodyContainer.transform.position,
                    AIBodyContainer.transform.rotation);
        string _CheckAITag = AiCar.tag;

        AiCar.SetActive(true);
        AiCar.transform.parent = AIBodyContainer.transform;

        SetAITruckPlacements(_CheckAITag);

    }


    /// <summary>
    /// Maps tag "PlacementN" to AIPlacements[N - 1]; any other tag leaves the AI body at the
    /// container position and its wheel colliders unmoved.
    /// </summary>
    void SetAITruckPlacements(string _tag)
    {
        Debug.Log(_tag + "Placementsss");
        switch (_tag)
        {
            case "Placement1":
                OpenAiPlacements(0);
                break;

            case "Placement2":
                OpenAiPlacements(1);
                break;

            case "Placement3":
                OpenAiPlacements(2);
     
                break;

            case "Placement4":
                OpenAiPlacements(3);

                break;

            case "Placement5":
                OpenAiPlacements(4);

                break;

            case "Placement6":
                OpenAiPlacements(5);
                break;
        }
    }


    /// <summary>
    /// Same mapping for the player: "PlacementN" selects TruckPlacements[N - 1], and an unknown tag
    /// changes nothing.
    /// </summary>
    void SetTruckPlacement(string _tag)
    {
        Debug.Log("works");
        switch (_tag)
        {
            case "Placement1":
                Openplacement(0);
                break;

            case "Placement2":
                Openplacement(1);
                break;

            case "Placement3":
                Openplacement(2);
                break;

            case "Placement4":
                Openplacement(3);
                break;

            case "Placement5":
                Openplacement(4);
                break;

            case "Placement6":
                Openplacement(5);
                break;
        }
    }

    /// <summary>
    /// Each placement's first child must have four children whose positions, in child order, become
    /// the four wheel collider positions.
    /// </summary>
    void OpenAiPlacements(int _placementid)
    {
        AiCar.transform.position = AIPlacements[_placementid].transform.position;
        Debug.Log("workssss");

        AIWheelColliders[0].transform.position = AIPlacements[_placementid].transform.GetChild(0).transform.GetChild(0).transform.position;
        AIWheelColliders[1].transform.position = AIPlacements[_placementid].transform.GetChild(0).transform.GetChild(1).transform.position;
        AIWheelColliders[2].transform.position = AIPlacements[_placementid].transform.GetChild(0).transform.GetChild(2).transform.position;
        AIWheelColliders[3].transform.position = AIPlacements[_placementid].transform.GetChild(0).transform.GetChild(3).transform.position;
    }

    /// <summary>
    /// Same layout as OpenAiPlacements, applied to the player's body and WheelCollidersPlacement.
    /// </summary>
    void Openplacement(int _placementid)
    {
        TruckPlayerBody.transform.position = TruckPlacements[_placementid].transform.position;

        WheelCollidersPlacement[0].transform.position = TruckPlacements[_placementid].transform.GetChild(0).transform.GetChild(0).transform.position;
        WheelCollidersPlacement[1].transform.position = TruckPlacements[_placementid].transform.GetChild(0).transform.GetChild(1).transform.position;
        WheelCollidersPlacement[2].transform.position = TruckPlacements[_placementid].transform.GetChild(0).transform.GetChild(2).transform.position;
        WheelCollidersPlacement[3].transform.position = TruckPlacements[_placementid].transform.GetChild(0).transform.GetChild(3).transform.position;
    }

   // Called in every second before the game starts , to check all the stuff is ready
    void GameStartIn()
    {
        // Starting from 3, successive calls show 2, 1 and 0; at 0, driving and the race timer
        // start, and every Invoke on this behaviour is cancelled, ending the repeat.
        time--;
        gamesstartsintxt.text = time.ToString();

        if (time <= 0)
        {
            CanDrive = true;
            IsTimerCounter = true;
            gamesstartsintxt.gameObject.SetActive(false);
            DailyPlayUI[3].SetActive(false);
            CancelInvoke();
        }

        // used to destroy the camera components of the other players
        if (time == 1)
        {
            // On the call that shows 1, a networked opponent's CarController has its ColliderRoot
            // destroyed; a local AI opponent or a missing controller is left alone.
            CarController c = OpponentRoot.GetComponent<CarController>();
            if (c != null && c.isNetwork && c.ColliderRoot != null)
            {
                Destroy(c.ColliderRoot);
            }
        }
    }

    /// <summary>
    /// Copies GameManager's AI speed into AIVehicleSpeed and shows it with the torque value in the
    /// two labels.
    /// </summary>
    void SetVehicleSpeed()
    {
        AIVehicleSpeed = MonoSingleton<GameManager>.Instance.AISpeed;
        Speed.text = MonoSingleton<GameManager>.Instance.AISpeed.ToString();
        TorqueText.text = MonoSingleton<GameManager>.Instance.TorqueValue.ToString();
    }

    /// <summary>
    /// No method in this class sets stopcar back to false.
    /// </summary>
    public void PointerUpSlider()
    {
        stopcar = true;
        Debug.Log("pointer up");
    }

   //Called when game ends by sending result
    public void InvokeGameOver(float _timer)
    {
        stopcar = true;
        CanDrive = false;
        Invoke("GameOver", _timer);
    }

    /// <summary>
    /// Can also be called directly to stop and show the result panel without delay.
    /// </summary>
    public void GameOver()
    {
        stopcar = true;
        CanDrive = false;
        ResultPanel.SetActive(true);
    }

    // used to unload the scene
    public void Unload()
    {
        // Rewards come only with succes: Normal pays rsc.Payout and raises XP, Career pays
        // crd.Award and refreshes the map, and Daily gets nothing here.
        if (succes)
        {
            // if the game ends in normal game mode , give the currency and xp points
            if (MonoSingleton<GameManager>.Instance.gameType == GameCategory.Normal)
            {
                MonoSingleton<ShopInventory>.Instance.AddAmount(rsc.Payout);

                MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._CoinCollect);
                MonoSingleton<DataController>.Instance.UpgradeXP();
                MonoSingleton<TruckShop>.Instance.CheckPlayerXP();
            }
            else if (MonoSingleton<GameManager>.Instance.gameType == GameCategory.Career)
            {
                // if the game ends in normal career mode , give the currency and update all the carrer and level screen
                MonoSingleton<ShopInventory>.Instance.AddAmount(crd.Award);
                MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._CoinCollect);
                MonoSingleton<CareerManager>.Instance.checkMap();
            }
        }

        // if game mode is set to online , unload the scene differentky
        if (MonoSingleton<GameManager>.Instance.isOnline)
        {
            if (succes)
            {
                //If won , award three gems
                PlayerPrefs.SetInt("SavedGems", PlayerPrefs.GetInt("SavedGems") + 3);
                PlayerPrefs.SetInt("OnlineWon", PlayerPrefs.GetInt("OnlineWon") + 1);
                PlayerPrefs.Save();

                // Check for achievements
                if (PlayerPrefs.GetInt("OnlineWon") == 5)
                {
                    // The count is compared with 5 after the increment, so this fires on the fifth
                    // online win only.
                    MonoSingleton<PlayServices>.Instance.PostAchievement("<ACHIEVEMENT_MUDSLINGER_ID>");
                }
                // Post leaderboard
                MonoSingleton<PlayServices>.Instance.ScorePost(PlayerPrefs.GetInt("OnlineWon"),"<LEADERBOARD_TIMES_WON_ONLINE_ID>"); 
            }
        
          // Build indexes 3 and 2 match the scene numbers LoadingBar loads additively for
          // multiplayer and the main game.
          SceneManager.UnloadSceneAsync(3);
            

            // Tell the network controller that the game ended
            MonoSingleton<Linker>.Instance.PhotonController.EndGame();
        }
        else
        {
            SceneManager.UnloadSceneAsync(2);
        }

        // Runs after either unload path, for every mode and result.
        MonoSingleton<GameManager>.Instance.GameEnd();
        MonoSingleton<SoundManager>.Instance.Start();
    }

}
