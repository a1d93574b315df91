/*
 * Drives a garage screen that previews trucks and wheels from DataController's truck list, buys or
 * selects them against the player's coins, and shows the player's level and XP bar. The preview
 * calls GetTruckInformation and GetWheelInformation remember the shown id in BuyTruckID or
 * BUYWheelID, and a later BuyTruck or BuyWheels acts on that id, so a preview must come first.
 * Ownership and selection live as _isbuy and _isselected flags on the TruckInventory and
 * WheelInventory entries, which the buy and reward methods change and write back with Save_Data.
 * Wheel models are shown by toggling child WheelID minus one in each Wheels slot, and the slots
 * are moved to one of six placement sets chosen by the active truck model's tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TruckShop : MonoSingleton<TruckShop> {

    /// <summary>
    /// Price of the truck last previewed by GetTruckInformation.
    /// </summary>
    int cost;
    /// <summary>
    /// Id of the previewed truck; BuyTruck acts on whatever this holds, so GetTruckInformation must
    /// run first.
    /// </summary>
    int BuyTruckID;


    #region references
    GameData Truck_data;
    public GameObject[] SelectionButtons, WheelSelectionButtons;
    public Text WheelName, WheelPrice;
    public Text TruckName;
    public GameObject[] TruckDummy;
    public GameObject[] Wheels;
    public GameObject[] wheelPlacements;


    public GameObject Truck;
    public Text PartName;
    /// <summary>
    /// SelectedTruckID, Damp and the tuning fields below are refreshed from the selected truck by
    /// IsSuspensionAvailabke and UnlockGarageItems; BUYWheelID is set by GetWheelInformation and
    /// read by BuyWheels.
    /// </summary>
    public int SelectedTruckID, Damp, BUYWheelID;
    public Image XPBar;
    float PlayerXp;
    public Text Level;
    public string TruckTagPlacement;
    int PlayerLevel;
    public Text HeaderTruckName, TruckCategorytxt;
    public GameObject[] rearwheel;
    public Button[] TruckBtnsCategory;

    public Slider HPSlider, TQSlider, TurboSlider;

    public int MinimumRPM, MaxRPM;
    public float FinalGear, Shift, ShiftUpRpm;
    #endregion

    #region Gameobject
   
    public GameObject  truck3IAp;
    #endregion
    private void Awake()
    {
        // Registers this object as the shared instance so MonoSingleton<TruckShop>.Instance
        // returns it.
        Instance = this;
    }
    // Use this for initialization
    void Start () {

      

        Truck_data =  MonoSingleton<DataController>.Instance.Truck_data;

        // The saved truck, its wheels and the XP bar are shown only once the FirstTruckBuy key
        // exists, which BuyTruck creates. DisableAllTrucks runs before CheckTruckBought because
        // the latter only switches the selected model on and never hides the others.
        if (PlayerPrefs.HasKey("FirstTruckBuy"))
        {
            Wheels[0].transform.parent.gameObject.SetActive(true);
            DisableAllTrucks();
            CheckTruckBought();
            CheckWheel();
            CheckPlayerXP();
        }
        // Runs whether or not a truck was bought, so the three-truck offer is hidden as soon as
        // any of its trucks is owned.
        Check3Trucks();
    }

    public void CheckPlayerXP()
    {
        PlayerXp = MonoSingleton<DataController>.Instance.ReturnXP();
        Debug.Log(PlayerXp+" XP");
        // Each level takes 100 XP and the remainder becomes a 0-to-1 bar fraction; 350 XP gives
        // level 3, shown as "03", and a fraction of 0.5.
        PlayerLevel = (int)(PlayerXp / 100);
        Level.text = PlayerLevel.ToString("00");
        PlayerXp = (PlayerXp - (PlayerLevel * 100)) / 100;
        // The fraction is below 1, so this holds only when it is exactly 0, meaning XP is a whole
        // multiple of 100 such as 300; only then is the level reward offered, if isRewardTime is
        // set, and the bar restarts from empty. Otherwise xp keeps the value left by an earlier
        // fill.
        if (PlayerXp % 100 == 0)
        {
            if (isRewardTime)
            {
                CheckLevelForReward();
            }
            
            xp = 0;
        }
        // Animates the bar: FillBar runs every 0.03 seconds until xp passes the fraction.
        InvokeRepeating("FillBar", 0.03f, 0.03f);
    }

    void CheckLevelForReward()
    {
        // Rewards by level: 1, 3, 7 to 9, 16 to 18 and 20 or more give 100 points; 4 to 6 and 11
        // to 15 give 125; levels 2, 10 and 19 grant trucks 7, 15 and 20; level 0 gets nothing.
        if (PlayerLevel == 1 || PlayerLevel == 3 || PlayerLevel == 7 || PlayerLevel == 8 || PlayerLevel == 9
            || PlayerLevel == 16 || PlayerLevel == 17 || PlayerLevel == 18 || PlayerLevel >= 20)
        {
            Message.instance.AppearMessage("Great Job.  You have leveled up to " + PlayerLevel.ToString("00") + " Thanks for playing here is <b>100 Points </b> as a reward");
            MonoSingleton<ShopInventory>.Instance.AddAmount(100);
        }
        else if (PlayerLevel == 4 || PlayerLevel == 5 || PlayerLevel == 6
            || PlayerLevel == 11 || PlayerLevel == 12 || PlayerLevel == 13 ||  PlayerLevel == 14 || PlayerLevel == 15)
        {
            Message.instance.AppearMessage("Great Job.  You have leveled up to " + PlayerLevel.ToString("00") + " Thanks for playing  here is <b>125 Points</b> as a reward");
            MonoSingleton<ShopInventory>.Instance.AddAmount(125);
        }
        else if (PlayerLevel == 2)
        {
            Message.instance.AppearMessage("Great Job.  You have leveled up to " + PlayerLevel.ToString("00") + " Thanks for playing here is <b> American Force </b> as a reward ");
            RewardTruck(7);
        }
        else if (PlayerLevel == 10)
        {
            Message.instance.AppearMessage("Great Job.  You have leveled up to " + PlayerLevel.ToString("00") + " Thanks for playing here is <b>Dont Trip </b> as a reward ");
            RewardTruck(15);
        }
        else if (PlayerLevel ==19)
        {
            Message.instance.AppearMessage("Great Job.  You have leveled up to " + PlayerLevel.ToString("00") + " Thanks for playing here is  <b> American Joy </b>  as a reward ");
            RewardTruck(20);
        }
       
    }
    /// <summary>
    /// Current fill of the XP bar, counting up from 0 toward the fraction held in PlayerXp.
    /// </summary>
    float xp;
    void FillBar()
    {
        // Steps of 0.01 per tick, so a fraction of 0.5 fills in about 51 ticks, roughly 1.5
        // seconds; CancelInvoke then stops every pending Invoke on this component, not only
        // FillBar.
        if (xp <= PlayerXp)
        {
            xp += 0.01f;
            XPBar.GetComponent<Image>().fillAmount = xp;
        }
        else
        {
            CancelInvoke();
        }
        
    }

    /// <summary>
    /// Hides every wheel model, leaving the two rear wheel objects on, then for the truck with the
    /// given id turns on child WheelID minus one in each slot, so WheelID 3 shows child 2. Unlike
    /// CheckWheel it does not move the slots.
    /// </summary>
    void checkWheelInfo(int  _truckid)
    {
        Truck_data = MonoSingleton<DataController>.Instance.Truck_data;
        foreach (GameObject dummy in Wheels)
        {
            foreach (Transform _wheels in dummy.transform)
            {
                _wheels.gameObject.SetActive(false);
                rearwheel[0].SetActive(true);
                rearwheel[1].SetActive(true);
            }
        }
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._TruckId == _truckid)
            {
                foreach (WheelInventory _wheel in truck.wheelInventoryinfo)
                {
                    if (_wheel._isselected)
                    {
                        foreach (GameObject Wheelinfo in Wheels)
                        {
                            Wheelinfo.transform.GetChild(_wheel.WheelID - 1).gameObject.SetActive(true);
                        }
                    }
                    
                }
            }
        }
    }
    
    /// <summary>
    /// Same hiding and showing as checkWheelInfo, but for whichever truck is selected, and it first
    /// moves the wheel slots to the placement set matching that truck model's tag. Truck ids are
    /// 1-based, so id 1 reads TruckDummy[0].
    /// </summary>
    public void CheckWheel()
    {
        Truck_data = MonoSingleton<DataController>.Instance.Truck_data;
        foreach (GameObject dummy in Wheels)
        {
            foreach (Transform _wheels in dummy.transform)
            {
                _wheels.gameObject.SetActive(false);
                rearwheel[0].SetActive(true);
                rearwheel[1].SetActive(true);
            }
        }
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._isselected)
            {
                string _truckTag= TruckDummy[truck._TruckId-1].tag;
                Debug.Log(truck._name);
                Debug.Log(_truckTag);
                CheckWheelPlacement(_truckTag);
                foreach (WheelInventory _wheel in truck.wheelInventoryinfo)
                {
                    if (_wheel._isselected)
                    {
                        foreach (GameObject Wheelinfo in Wheels)
                        {
                            Wheelinfo.transform.GetChild(_wheel.WheelID - 1).gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }

     void CheckWheelPlacement(string _placementTag)
    {
        // Tags Placement1 to Placement6 pick placement sets 0 to 5; any other tag leaves the
        // wheels where they are.
        switch (_placementTag)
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
    void Openplacement(int _placementid)
    {
        // Copies the world positions of the first four children of the chosen placement set onto
        // the four wheel slots, so each set needs at least four children in matching order.
        Wheels[0].transform.position = wheelPlacements[_placementid].transform.GetChild(0).transform.position;
        Wheels[1].transform.position = wheelPlacements[_placementid].transform.GetChild(1).transform.position;
        Wheels[2].transform.position = wheelPlacements[_placementid].transform.GetChild(2).transform.position;
        Wheels[3].transform.position = wheelPlacements[_placementid].transform.GetChild(3).transform.position;
    }

    /// <summary>
    /// Copies the selected truck's tuning values into the public fields and returns true when it
    /// has any solid suspensions or traction bars. check is not reset here, so with no selected
    /// truck the result is whatever the last call left.
    /// </summary>
    public bool IsSuspensionAvailabke()
    {
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._isselected)
            {
                SelectedTruckID = truck._TruckId;
                Damp = truck.Damper;
                MinimumRPM = truck.MinEngineRpm;
                MaxRPM = truck.MaxEngineRPM;
                FinalGear = truck.FinalGear;
                Shift = truck.ShiftDuration;
                ShiftUpRpm = truck.ShiftUpRPm;
               
                if (truck._SolidSuspensions > 0 || truck._TractionBars > 0)
                {
                    check =  true;
                }
                else
                {
                    check = false ;
                }
            }
        }
        return check;
    }

    public enum UnlockItems
    {
        RPM,
        ShiftDuration,
        ShiftUpRPM,
        FinalGearRatio
    }   
    /// <summary>
    /// Shared result of IsSuspensionAvailabke and UnlockGarageItems; serialized so it shows in the
    /// Inspector.
    /// </summary>
    [SerializeField]
    bool check;
    
    /// <summary>
    /// Reports whether the selected truck has the part each garage setting needs, telling the
    /// player which upgrade is missing when it does not; it also refreshes the same tuning fields
    /// as IsSuspensionAvailabke.
    /// </summary>
    public bool UnlockGarageItems(UnlockItems _items)
    {
         check = false;
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._isselected)
            {
                SelectedTruckID = truck._TruckId;
                Damp = truck.Damper;
                MinimumRPM = truck.MinEngineRpm;
                MaxRPM = truck.MaxEngineRPM;
                FinalGear = truck.FinalGear;
                Shift = truck.ShiftDuration;
                ShiftUpRpm = truck.ShiftUpRPm;

                switch (_items)
                {
                    case UnlockItems.FinalGearRatio:

                        if (truck._Transmissions > 0)
                        {
                            check = true;
                        }
                        else
                        {
                           
                            Message.instance.AppearMessage("Upgrade  Transmission");
                        }
                       


                        break;

                    case UnlockItems.RPM:
                        // RPM needs both tuners; owning only one still shows the message and
                        // leaves the result false.
                        if (truck._BDXTuner > 0  && truck._GTTuner >0)
                        {
                            check = true;
                        }
                        else
                        {
                            Message.instance.AppearMessage("Upgrade BDX Tuner and GT Tuner");
                        }

                        break;

                    case UnlockItems.ShiftDuration:
                        if (truck._Converter > 0)
                        {
                            check = true;
                        }
                        else
                        {
                            Message.instance.AppearMessage("Upgrade Converter");
                        }

                        break;

                    case UnlockItems.ShiftUpRPM:
                        if (truck._ValveBody > 0)
                        {
                            check = true;
                        }
                        else
                        {
                            Message.instance.AppearMessage("Upgrade Valve Body");
                        }

                        break;
                }
            }
        }
        return check;
    }

    public void GetTruckInformation(int _id)
    {
        // Reloads the list from DataController so the preview reflects the latest ownership and
        // selection.
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (GameObject TrucksDummys in TruckDummy)
        {
            TrucksDummys.SetActive(false);
        }

        // Hides every model, then shows the container and only the previewed one; ids are 1-based,
        // so id 4 shows TruckDummy[3].
        Wheels[0].transform.parent.gameObject.SetActive(true);

        Truck.SetActive(true);
        TruckDummy[_id - 1].SetActive(true);
       
        BuyTruckID = _id;
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._TruckId == _id)
            {
                string truckTag = TruckDummy[truck._TruckId - 1].tag;
                Debug.Log(truckTag);

                CheckWheelPlacement(truckTag);
                // Moves and shows this truck's selected wheel so the preview matches what the
                // player would drive.
                checkWheelInfo(truck._TruckId);
                cost = truck._cost;
                TruckName.text = truck._name;

              
                HPSlider.value = truck._power1;
                TQSlider.value = truck._power2;
                TurboSlider.value = truck._powerTurbine;

                Debug.Log(truck._power1+" , "+truck._power2+" , "+  truck._powerTurbine);

                // Button index 0 stands for an unowned truck, 1 for owned but not selected, 2 for
                // the selected one; exactly one is shown.
                if (truck._isselected)
                {

                    SelectionButtons[0].SetActive(false);
                    SelectionButtons[1].SetActive(false);
                    SelectionButtons[2].SetActive(true);
                }
                else if (truck._isbuy)
                {
                    
                    SelectionButtons[0].SetActive(false);
                    SelectionButtons[1].SetActive(true);
                    SelectionButtons[2].SetActive(false);
                }
                else
                {
                    
                    SelectionButtons[0].SetActive(true);
                    SelectionButtons[1].SetActive(false);
                    SelectionButtons[2].SetActive(false);
                }
            }
        }
        // Written after the loop, so an id with no entry shows the previous truck's price.
        MonoSingleton<ShopInventory>.Instance._PricaValue.text = cost.ToString();
    }
    public void Buy3Trucks()
    {
        // Each RewardTruck call saves, so the three grants are stored one by one before the box
        // closes and Check3Trucks hides the offer.
        RewardTruck(6);
        RewardTruck(11);
        RewardTruck(16);
        Message.instance.CloseMessageBox();
        Check3Trucks();
    }

    /// <summary>
    /// Returns true if any of trucks 6, 11 or 16 is owned and hides the offer object in that case;
    /// the object is never switched back on here.
    /// </summary>
    public bool Check3Trucks()
    {
        Truck_data = MonoSingleton<DataController>.Instance.Truck_data;
        bool anyOwned = false;
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._TruckId == 6 || truck._TruckId == 11 || truck._TruckId == 16)
            {
                 if (truck._isbuy)
                     {
                         truck3IAp.SetActive(false);
                         anyOwned = true;
                    }
                
            }
        }
        return anyOwned;
    }

    public void GetWheelInformation(int wheelid)
    {
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        // Remembered for BuyWheels, which acts on this id.
        BUYWheelID = wheelid;
        foreach (GameObject dummy in Wheels)
        {
            foreach (Transform _wheels in dummy.transform)
            {
                _wheels.gameObject.SetActive(false);
                rearwheel[0].SetActive(true);
                rearwheel[1].SetActive(true);
            }
        }
        // Only wheels of the selected truck are looked up; an id that truck lacks leaves every
        // wheel hidden and the labels unchanged.
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._isselected)
            {
                foreach (WheelInventory _wheel in truck.wheelInventoryinfo)
                {
                   
                    if (_wheel.WheelID == wheelid)
                    {

                        foreach (GameObject Wheelinfo in Wheels)
                        {
                            Wheelinfo.transform.GetChild(_wheel.WheelID - 1).gameObject.SetActive(true);
                        }
                        WheelName.text = _wheel.Name;
                        WheelPrice.text = _wheel.Price.ToString();
                        Debug.Log(_wheel._isselected +"Wheel is selected"+ _wheel.WheelID);
                        if (_wheel._isselected)
                        {
                            WheelSelectionButtons[0].SetActive(false);
                            WheelSelectionButtons[1].SetActive(false);
                            WheelSelectionButtons[2].SetActive(true);
                        }
                        else if (_wheel._isbuy)
                        {
                           
                            WheelSelectionButtons[0].SetActive(false);
                            WheelSelectionButtons[1].SetActive(true);
                            WheelSelectionButtons[2].SetActive(false);
                        }
                        else
                        {
                           
                            WheelSelectionButtons[0].SetActive(true);
                            WheelSelectionButtons[1].SetActive(false);
                            WheelSelectionButtons[2].SetActive(false);
                        }



                    }
                    
                }
               
            }
        }
        
    }

    /// <summary>
    /// Hides every truck model and the truck container; Start calls it before CheckTruckBought so
    /// only the selected model ends up visible.
    /// </summary>
    public void DisableAllTrucks()
    {
        foreach (GameObject TrucksDummys in TruckDummy)
        {
            TrucksDummys.SetActive(false);
        }
        Truck.SetActive(false);
    }

    public void CheckTruckBought()
    {
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._isselected)
            {

                // Stored in the public TruckTagPlacement field; the same tag picks the wheel
                // placement below.
                TruckTagPlacement = TruckDummy[truck._TruckId - 1].tag;
                HeaderTruckName.text = truck._name ; 

                ChangeCategoryName(truck._tc);
                CheckWheelPlacement(TruckTagPlacement);

                Truck.SetActive(true);
                TruckDummy[truck._TruckId - 1].SetActive(true);

            }
        }
    }

    /// <summary>
    /// Enables only the category button matching the truck's class, index 0 to 3; a category
    /// outside these four leaves all buttons disabled and the label unchanged.
    /// </summary>
    void ChangeCategoryName(TruckCategory _tc)
    {
        foreach (Button btns in TruckBtnsCategory)
        {
            btns.interactable = false;
        }
        switch (_tc)
        {
            case TruckCategory.ProStock:
                TruckCategorytxt.text = "Pro Stock";
                TruckBtnsCategory[0].interactable = true;
                break;

            case TruckCategory.ProStreet:
                TruckCategorytxt.text = "Pro Street";
                TruckBtnsCategory[1].interactable = true;
                break;

            case TruckCategory.SuperStreet:
                TruckCategorytxt.text = "Super Street";
                TruckBtnsCategory[2].interactable = true;
                break;

            case TruckCategory.ProDiesel:
                TruckCategorytxt.text = "Pro  Diesel";
                TruckBtnsCategory[3].interactable = true;
                break;
        }
    }


    /// <summary>
    /// Buys or selects the wheel last previewed through GetWheelInformation, looking only at the
    /// selected truck's wheels.
    /// </summary>
    public void BuyWheels()
    {
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._isselected)
            {
       

                foreach (WheelInventory _wheel in truck.wheelInventoryinfo)
                {
                    
                    
                    if (_wheel.WheelID == BUYWheelID)
                    {
                       
                        WheelName.text = _wheel.Name;
                        WheelPrice.text = _wheel.Price.ToString();
                        // An owned wheel is only reselected; an unowned one needs a Price not
                        // above PlayerCoins, so a price equal to the coins is enough.
                        if (_wheel._isbuy)
                        {
                            // UnselectWheels must run before the new flag is set, since it clears
                            // every wheel of the selected truck, this one included.
                            UnselectWheels();
                            WheelSelectionButtons[0].SetActive(false);
                            WheelSelectionButtons[1].SetActive(false);
                            WheelSelectionButtons[2].SetActive(true);
                            _wheel._isselected = true;
                            MonoSingleton<ShopInventory>.Instance.RefreshUI();
                            MonoSingleton<DataController>.Instance.Save_Data();
                        }
                        else
                        {
                            if (_wheel.Price <= MonoSingleton<DataController>.Instance.PlayerCoins)
                            {
                                UnselectWheels();
                                MonoSingleton<ShopInventory>.Instance.DeductAmount(_wheel._price);
                                _wheel._isbuy = true;
                                _wheel._isselected = true;
                                WheelSelectionButtons[0].SetActive(false);
                                WheelSelectionButtons[1].SetActive(false);
                                WheelSelectionButtons[2].SetActive(true);
                                MonoSingleton<ShopInventory>.Instance.RefreshUI();
                                MonoSingleton<DataController>.Instance.Save_Data();
                            }
                            else
                            {
                              
                                Message.instance.AppearMessage("You dont have enough coins to buy this wheel");
                            }
                        }
                    }
                }
            }
        }
    }

    void UnselectWheels()
    {
        // Works on the list already in Truck_data, which BuyWheels has just reloaded, so the
        // cleared flags are the ones that get saved.
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._isselected)
            {
                foreach (WheelInventory _wheel in truck.wheelInventoryinfo)
                {
                    _wheel._isselected = false;
                }
            }
        }
    }

    /// <summary>
    /// When true, CheckPlayerXP grants the level reward on an exact level boundary.
    /// </summary>
    public  bool isRewardTime;
    /// <summary>
    /// Marks the truck with this id as owned without charging or selecting it, then saves; an
    /// unknown id still triggers a save.
    /// </summary>
    public void RewardTruck(int id)
    {
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (TruckInventory truck in Truck_data._data)
        {
            if (truck._TruckId == id)
            {
                if (!truck._isbuy)
                {
                    truck._isbuy = true;
                    Debug.Log(truck._name + "is bought");
                }
            }
        }
        MonoSingleton<DataController>.Instance.Save_Data();
    }


    /// <summary>
    /// Buys or selects the previewed truck. Every truck is unselected as the loop passes it; a
    /// refused purchase takes the saved list back, so the selected truck stays selected.
    /// </summary>
    public void BuyTruck()
    {

        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();

        foreach (TruckInventory truck in Truck_data._data)
        {
            truck._isselected = false;


            if (truck._TruckId == BuyTruckID)
            {

                if (truck._isbuy)
                {
                    SelectionButtons[0].SetActive(false);
                    SelectionButtons[1].SetActive(false);
                    SelectionButtons[2].SetActive(true);
                    truck._isselected = true;
                    // Creates the key that Start and FirstTruckBuy look for; only its presence is
                    // ever tested.
                    PlayerPrefs.SetInt("FirstTruckBuy", 1);
                    MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance.SelectTruck);
                    
                }
                else
                {

                    // A cost equal to PlayerCoins is enough to buy.
                    if (truck._cost <= MonoSingleton<DataController>.Instance.PlayerCoins)
                    {
                        truck._isbuy = true;
                        truck._isselected = true;
                        MonoSingleton<ShopInventory>.Instance.DeductAmount(truck._cost);
                        SelectionButtons[0].SetActive(false);
                        SelectionButtons[1].SetActive(false);
                        SelectionButtons[2].SetActive(true);
                        PlayerPrefs.SetInt("FirstTruckBuy", 1);
                        // Achievements go by name match against DataController's TruckName entries
                        // 6, 12 and 16 and fire only on a purchase, not when an owned truck is
                        // reselected.
                        if (truck._name == MonoSingleton<DataController>.Instance.TruckName[6])
                        {
                            MonoSingleton<PlayServices>.Instance.PostAchievement("ACHIEVEMENT_ID_DEMO_TRUCK");
                        }
                        if (truck._name == MonoSingleton<DataController>.Instance.TruckName[12])
                        {
                            MonoSingleton<PlayServices>.Instance.PostAchievement("ACHIEVEMENT_ID_BUY_ALL_TRUCKS");
                        }
                        if (truck._name == MonoSingleton<DataController>.Instance.TruckName[16])
                        {
                            MonoSingleton<PlayServices>.Instance.PostAchievement("ACHIEVEMENT_ID_BABY_BUGGY");
                        }
                    }


                    else
                    {
                        Message.instance.AppearMessage("You dont have enough coins to buy this truck");
                        // Returns before saving; the saved list, with its selected truck, is taken
                        // back in place of the flags the loop has cleared.
                        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
                        return;
                    }
                }
                // Updates the shop's truck label after both a purchase and a reselect.
                MonoSingleton<ShopInventory>.Instance.TruckName.text = truck._name;
            }
        }

        // Reached only when no purchase was refused; the changed flags are then saved.
        MonoSingleton<ShopInventory>.Instance.RefreshUI();
        MonoSingleton<DataController>.Instance.Save_Data();
    }


    /// <summary>
    /// True once a truck has been bought or selected through BuyTruck, until ClearPlayerPrefs
    /// removes the key.
    /// </summary>
    public bool FirstTruckBuy()
    {
        if (PlayerPrefs.HasKey("FirstTruckBuy"))
            return true;
        else
            return false;
    }
}
