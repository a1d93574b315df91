/*
 * Runs a Unity truck-parts upgrade shop. It shows the selected truck's name, coin and gem
 * balances, and, for one chosen part, its current level as lit pips plus the price of the next
 * step. Buying goes through UpgradeItemLevel. It reloads every part level of the selected truck
 * from DataController into cached fields, charges coins through DeductAmount, raises the level and
 * calls PowerUpgrade. PowerUpgrade adds fixed stat deltas to the truck and writes all cached
 * levels back with Data_Set. GetInformation redraws the panel after each purchase. The first turbo
 * level goes through a $0.99 confirmation message tied to a store product id instead of coins, and
 * Start applies a one-time turbine bonus guarded by a PlayerPrefs flag.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Awake stores each instance in the MonoSingleton slot without checking it, so with two shop
/// objects in a scene the one that wakes last is the one other scripts reach through
/// MonoSingleton&lt;ShopInventory&gt;.Instance.
/// </summary>
public class ShopInventory : MonoSingleton<ShopInventory>
{
    string JsonString;

    /// <summary>
    /// Filled from DataController in RefreshUI. Later methods replace its _data list with
    /// Get_Data() before scanning it for the selected truck, so that list is re-fetched on every
    /// call rather than cached between calls.
    /// </summary>
    GameData Truck_data;
    int _getPrice; // hold the Deatail price to deduct from data Controller
    /// <summary>
    /// Level of the part last drawn by GetInformation. It is compared against 5 to choose between
    /// showing a price and showing "Upgraded". If GetInformation receives a type with no switch
    /// case, such as None, it keeps the previous part's value.
    /// </summary>
    int shownLevel;
    public Text _PricaValue;
    public Text TruckName;
    public Text Points; // set from DataController
    public Text Gemstext;
    /// <summary>
    /// One pip image per upgrade level, indexed from 0. Upgrade lights the first N pips and hides
    /// each lit pip's parent Image, so the array needs at least five entries for a part at level 5,
    /// and each pip needs a parent carrying an Image component.
    /// </summary>
    public Image[] UpgradeLevel;
    /// <summary>
    /// Decides which part UpgradeItemLevel buys. GetInformation sets it from the type it receives,
    /// and as a public field it can also come from the inspector. UpgradeItemLevel then passes it
    /// back into GetInformation to redraw the same part after a purchase.
    /// </summary>
    public InventoryType SelectedInventory;

    /// <summary>
    /// These 22 fields cache the selected truck's part levels, normally 0 to 5. They are shared
    /// state: GetInformation, UpgradeItemLevel and TurboOnUpdate copy them in from the stored
    /// truck, and PowerUpgrade writes every one of them back through Data_Set. A stale value here
    /// would overwrite the stored level of that part on the next purchase.
    /// </summary>
    int maniLevel;
    int pipingkit;
    int Pistons;
    int Rods;
    int Head;
    int Cam;
    int Turbo;
    int interCooler;
    int EGR;
    int injectors;
    int pump;
    int water;
    int GTTuner;
    int BDXTuner;
    int Axles;
    int RearEnd;
    int Converter;
    int BilletShafts;
    int ValveBody;
    int Transmissions;
    int TractionBars;
    int SolidSuspensions;

    /// <summary>
    /// Receives the store product id of the selected truck in CheckTurboIAPTruck. NonSerialized
    /// keeps Unity from saving it or showing it in the inspector, so it holds a value only after
    /// that method has run in the current session.
    /// </summary>
    [System.NonSerialized] public string TurboIAp;
    /// <summary>
    /// Product ids indexed by truck id minus one; with 20 entries, truck ids 1 through 20 map to
    /// positions 0 through 19. NonSerialized makes Unity ignore any inspector copy, so this
    /// initializer is always the list used.
    /// </summary>
    [System.NonSerialized] public string[] TruckIAP =  { "usdieselpartsturbo", "ktperformanceturbo" ,"strictlydieselturbo",
    "dynamicblueturbo","haulkingturbo","thundertearturbo","americanforceturbo","efiliveturbo","dptunerturbo","xdpturbo",
        "countryboyturbo", "bullseyeturbo", "p2rpowerturbo", "blastboostturbo", "dontripturbo", "dominanceturbo"
    , "bullydogturbo", "industrialinjturbo","blazesmoketurbo", "americanjoyturbo"};
    /// <summary>
    /// Assigning the singleton in Awake makes the instance reachable before any Start method runs,
    /// since Unity calls every Awake of the loaded objects before their Start.
    /// </summary>
    public void Awake()
    {
       MonoSingleton<ShopInventory>.Instance = this;

    }
    /// <summary>
    /// RefreshUI must run before TurboOnUpdate, because it assigns Truck_data, whose _data list
    /// TurboOnUpdate replaces.
    /// </summary>
    public void Start()
    {       
        RefreshUI();
        // The flag is written only after TurboOnUpdate has run and PlayerPrefs.Save has persisted
        // it, so the turbine bonus is applied once per stored preferences. Clearing PlayerPrefs
        // would apply it again, on top of the bonus already saved in the truck data.
        if(!PlayerPrefs.HasKey("turboupdate"))
        {
            TurboOnUpdate();
            PlayerPrefs.SetInt("turboupdate",1);
            PlayerPrefs.Save();
        }
    }

 
    /// <summary>
    /// Adds to the "SavedGems" preference, which reads as 0 when the key is missing, saves at once
    /// and refreshes the label from the stored value. A negative amount lowers the balance, and
    /// nothing here stops it from going below zero.
    /// </summary>
    public void AddGems(int _amount)
    {
        PlayerPrefs.SetInt("SavedGems", PlayerPrefs.GetInt("SavedGems") + _amount);
        PlayerPrefs.Save();
        Gemstext.text = PlayerPrefs.GetInt("SavedGems").ToString();
    }

    /// <summary>
    /// Shows the balances and the truck name. Coins come from DataController while gems come from
    /// PlayerPrefs, so the two balances are stored in different places.
    /// </summary>
    public void RefreshUI() // Call on Truck selection
    {
        Truck_data = MonoSingleton<DataController>.Instance.Truck_data;
        Points.text = MonoSingleton<DataController>.Instance.PlayerCoins.ToString(); // Getting the Coins from the Data controcler current playing Truck
        Gemstext.text = PlayerPrefs.GetInt("SavedGems").ToString();

        // Every selected truck overwrites the name, so if several are flagged the last one in list
        // order wins. If none is selected, the label keeps whatever text it already had.
        foreach (TruckInventory truck_Data in Truck_data._data)
        {
            if (truck_Data._isselected)
            {
                TruckName.text = truck_Data._name;
            }
        }
    }

    /// <summary>
    /// Draws the detail panel for one part: it resets the pips, reloads the selected truck's
    /// levels, lights pips up to that part's level and shows its next price. It also records the
    /// part in SelectedInventory, which is what later ties a purchase to this panel.
    /// </summary>
    public void GetInformation(InventoryType _inv)
    {

        // Every pip is hidden and its parent image restored before Upgrade lights the new count.
        // Without this reset, pips from a higher-level part viewed earlier would stay lit.
        foreach (Image I in UpgradeLevel)
        {
            I.gameObject.SetActive(false);
            I.gameObject.transform.parent.GetComponent<Image>().enabled = true;
        }
        SelectedInventory = _inv;
        // Fresh data is fetched on each call so the panel reflects purchases just saved by
        // PowerUpgrade through Data_Set.
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        // Copies all 22 levels, not only the one shown, because these fields are what PowerUpgrade
        // later writes back. Skipping a field here would save a stale level for that part on the
        // next purchase.
        foreach (TruckInventory truck_Data in Truck_data._data)
        {
            if (truck_Data._isselected)
            {

                maniLevel = truck_Data._Manifold;
                pipingkit = truck_Data._PipingKit;
                Pistons = truck_Data._Pistons;
                Rods = truck_Data._Rods;
                Head = truck_Data._Head;
                Cam = truck_Data._Cam;
                Turbo = truck_Data._Turbo;
                interCooler = truck_Data._interCooler;
                EGR = truck_Data._EGR;
                injectors = truck_Data._injectors;
                pump = truck_Data._pump;
                water = truck_Data._water;
                GTTuner = truck_Data._GTTuner;
                BDXTuner = truck_Data._BDXTuner;
                Axles = truck_Data._Axles;
                RearEnd = truck_Data._RearEnd;
                Converter = truck_Data._Converter;
                BilletShafts = truck_Data._BilletShafts;
                ValveBody = truck_Data._ValveBody;
                Transmissions = truck_Data._Transmissions;
                TractionBars = truck_Data._TractionBars;
                SolidSuspensions = truck_Data._SolidSuspensions;
            }
        }
        // Each case lights the pips, records the level and looks up the price at index level in
        // that part's cost array. The array therefore needs an entry at every level reached,
        // including 5. For example, manifold at level 2 lights pips 0 and 1 and prices the step at
        // ManifoldLevel[2].
        switch (_inv)
        {
            case InventoryType.Engine_Manifold:
                Upgrade(maniLevel);
                shownLevel = maniLevel;
                _getPrice = UpgradeCost.ManifoldLevel[maniLevel];
                break;
            case InventoryType.Engine_PipingKit:
                Upgrade(pipingkit);
                shownLevel = pipingkit;
                _getPrice = UpgradeCost.PipingLevel[pipingkit];
                break;
            case InventoryType.Engine_Pistons:
                Upgrade(Pistons);
                shownLevel = Pistons;
                _getPrice = UpgradeCost.PistonsLevel[Pistons];
                break;
            case InventoryType.Engine_Rod:               
                Upgrade(Rods);
                shownLevel = Rods;
                _getPrice = UpgradeCost.RodLevel[Rods];
                break;
            case InventoryType.Engine_Hads:
                Upgrade(Head);
                shownLevel = Head;
                _getPrice = UpgradeCost.HeadLevel[Head];
                break;
            case InventoryType.Engine_Cam:
                Upgrade(Cam);
                shownLevel = Cam;
                _getPrice = UpgradeCost.CamLevel[Cam];
                break;
            case InventoryType.Turbo_Turbo:
                Upgrade(Turbo);
                shownLevel = Turbo;
                _getPrice = UpgradeCost.TurboLevel[Turbo];
                break;
            case InventoryType.Turbo_InterCooler:
                Upgrade(interCooler);
                shownLevel = interCooler;
                _getPrice = UpgradeCost.InterCoolerLevel[interCooler];
                break;
            
            case InventoryType.Turbo_EGR:
                Upgrade(EGR);
                shownLevel = EGR;
                _getPrice = UpgradeCost.EGR[EGR];
                break;
            
            case InventoryType.Fuel_Water:
                Upgrade(water);
                shownLevel = water;
                _getPrice = UpgradeCost.WaterLevel[water];
                break;
            case InventoryType.Fuel_Injectors:
                Upgrade(injectors);
                shownLevel = injectors;
                _getPrice = UpgradeCost.InjectorsLevel[injectors];
                break;
            case InventoryType.Fuel_Pump:
                Upgrade(pump);
                shownLevel = pump;
                _getPrice = UpgradeCost.PumpLevel[pump];
                break;
            case InventoryType.Fuel_GTTuner:
                Upgrade(GTTuner);
                shownLevel = GTTuner;
                _getPrice = UpgradeCost.GtLevel[GTTuner];
                break;
            case InventoryType.Fuel_BDXTuner:
                Upgrade(BDXTuner);
                shownLevel = BDXTuner;
                _getPrice = UpgradeCost.BDXTunerLevel[BDXTuner];
                break;
            case InventoryType.DriveTrain_Axles:
                Upgrade(Axles);
                shownLevel = Axles;
                _getPrice = UpgradeCost.AxlesLevel[Axles];
                break;
            case InventoryType.DriveTrain_RearEnd:
                Upgrade(RearEnd);
                shownLevel = RearEnd;
                _getPrice = UpgradeCost.RearLevel[RearEnd];
                break;
            case InventoryType.Transmissions_Converter:
                Upgrade(Converter);
                shownLevel = Converter;
                _getPrice = UpgradeCost.ConverterLevel[Converter];
                break;
            case InventoryType.Transmissions_BilletShafts:
                Upgrade(BilletShafts);
                shownLevel = BilletShafts;
                _getPrice = UpgradeCost.BilletLevel[BilletShafts];
                break;
            case InventoryType.Transmissions_ValveBody:
                Upgrade(ValveBody);
                shownLevel = ValveBody;
                _getPrice = UpgradeCost.ValveBodyLevel[ValveBody];
                break;
            case InventoryType.Transmissions_Transmission:
                Upgrade(Transmissions);
                shownLevel = Transmissions;
                _getPrice = UpgradeCost.TransmissionLevel[Transmissions];
                break;
            case InventoryType.Suspensions_TractionBars:
                Upgrade(TractionBars);
                shownLevel = TractionBars;
                _getPrice = UpgradeCost.TranctionBarLevel[TractionBars];
                break;
            case InventoryType.Suspensions_SolidSuspension:
                Upgrade(SolidSuspensions);
                shownLevel = SolidSuspensions;
                _getPrice = UpgradeCost.SolidLevel[SolidSuspensions];
                break;
        }
        // Levels 0 through 5 show a price. Anything above 5 falls to the else branch and shows
        // "Upgraded" without reading the price.
        if (shownLevel <= 5)
        {
            _PricaValue.text = _getPrice.ToString(); // Update the detail price from Data Controller
            // A price equal to this exact value is shown as the text "$0.99" instead of the
            // number.
            if (_getPrice == 11000100)
            {
                _PricaValue.text= "$0.99";
            }
            // A zero price counts as nothing left to buy. Checked last, it overrides both the
            // number and the "$0.99" text.
            if (_getPrice == 0)
            {
                _PricaValue.text = "Upgraded";
            }
        }
        else
        {
            // Reached only when the stored level is above 5. The cost lookup in the switch above
            // has already run for that level, so the cost array still needs an entry at that
            // index.
            _PricaValue.text = "Upgraded";
        }
    }

    #region Upgrade

    /// <summary>
    /// Lights the first level pips and hides the parent frame behind each lit pip. The parameter is
    /// a copy, so clamping it does not change the caller's field.
    /// </summary>
    void Upgrade(int level)
    {
        // The clamp keeps the loop within five pips. A level of 7 lights indices 0 to 4, and a
        // negative level lights nothing.
        level = Mathf.Clamp(level, 0, 5);
        for (int i = 0; i < level; i++)
        {
            UpgradeLevel[i].gameObject.SetActive(true);
            // The pip is turned on and its parent Image turned off; the reset in GetInformation
            // reverses both for every pip.
            UpgradeLevel[i].gameObject.transform.parent.GetComponent<Image>().enabled = false;

        }
    }

    #endregion Upgrade


    /// <summary>
    /// Adds coins to the DataController balance, refreshes the label and saves through Save_Data.
    /// Nothing limits the sign, so a negative amount acts as an unchecked deduction.
    /// </summary>
    public void AddAmount(int _amount)
    {
        Debug.Log(_amount);
        MonoSingleton<DataController>.Instance.PlayerCoins += _amount;
        Points.text = MonoSingleton<DataController>.Instance.PlayerCoins.ToString();
        MonoSingleton<DataController>.Instance.Save_Data();
    }

    /// <summary>
    /// Charges coins only when the balance covers the price. Example: with 500 coins, a 500-coin
    /// part is bought and 0 coins remain. On success it plays the coin sound and saves before
    /// returning true.
    /// </summary>
    public bool DeductAmount(int _amount)
    {
        if (MonoSingleton<DataController>.Instance.PlayerCoins >= _amount)
        {

            MonoSingleton<DataController>.Instance.PlayerCoins -= _amount;
            Points.text = MonoSingleton<DataController>.Instance.PlayerCoins.ToString();
            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._CoinCollect);
            MonoSingleton<DataController>.Instance.Save_Data();
            return true;
        }
        else
        {
            // On failure the balance, label and save data are all left untouched. The caller sees
            // false and skips the level increase and the stat changes.
            Message.instance.AppearMessage("You dont have sufficient Points");
            return false;
        }
    }

    /// <summary>
    /// Adds stat deltas to every truck flagged as selected, then saves that truck with all cached
    /// part levels. Callers raise the level field before calling, so the saved level already
    /// includes the step just bought.
    /// </summary>
    public void PowerUpgrade(int pow1, int pow2, int pow3, int pow4, int pow5, int pow6, float turP, float shift ,int maxrpm ,int minrpm)
    {
        // Reloading the list means the deltas land on the current stored truck objects rather than
        // on an older list.
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (TruckInventory truck_Data in Truck_data._data)
        {           
            // Applies to each selected truck in the list. With none selected, nothing is changed
            // and nothing is saved through Data_Set.
            if (truck_Data._isselected)
            {
                truck_Data._power1 += pow1;
                truck_Data._power2 += pow2;
                truck_Data._power3 += pow3;
                truck_Data._power4 += pow4;
                truck_Data._power5 += pow5;
                truck_Data._power6 += pow6;
                truck_Data._powerTurbine += turP;

                // The shift value is lowered by the amount passed. For example, five cam steps of
                // 0.1 each move a truck from S to about S - 0.5, with ordinary float rounding.
                truck_Data._shift -= shift;
                // The rev limits accumulate too: maxrpm is added and minrpm subtracted, so the
                // intercooler's -10 raises MinRMP by 10.
                truck_Data._MaxRMP += maxrpm;
                truck_Data._MinRMP -= minrpm;

                // Arguments are positional, so this order (manifold, piping kit, pistons, rods,
                // head, cam, turbo, intercooler, EGR, injectors, pump, water, GT tuner, BDX tuner,
                // axles, rear end, converter, billet shafts, valve body, transmissions, traction
                // bars, solid suspensions) must match Data_Set's parameters exactly, or levels are
                // stored under the wrong part.
                MonoSingleton<DataController>.Instance.Data_Set(truck_Data._TruckId, maniLevel, pipingkit, Pistons, Rods, Head, Cam, Turbo, interCooler, EGR, injectors, pump, water, GTTuner, BDXTuner,
                                                   Axles, RearEnd, Converter, BilletShafts, ValveBody, Transmissions, TractionBars, SolidSuspensions);

            }

        }
    }

    /// <summary>
    /// Buys one level of the part named by SelectedInventory. Each step goes through DeductAmount,
    /// plays an install sound, raises the cached level and calls PowerUpgrade with that step's
    /// fixed deltas. It ends by redrawing the panel through GetInformation.
    /// </summary>
    public void UpgradeItemLevel()
    {
        // All levels are refreshed before the switch because PowerUpgrade saves every cached
        // field, not just the one being raised.
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (TruckInventory truck_Data in Truck_data._data)
        {
            if (truck_Data._isselected)
            {

                maniLevel = truck_Data._Manifold;
                pipingkit = truck_Data._PipingKit;
                Pistons = truck_Data._Pistons;
                Rods = truck_Data._Rods;
                Head = truck_Data._Head;
                Cam = truck_Data._Cam;
                Turbo = truck_Data._Turbo;
                interCooler = truck_Data._interCooler;
                EGR = truck_Data._EGR;
                injectors = truck_Data._injectors;
                pump = truck_Data._pump;
                water = truck_Data._water;
                GTTuner = truck_Data._GTTuner;
                BDXTuner = truck_Data._BDXTuner;
                Axles = truck_Data._Axles;
                RearEnd = truck_Data._RearEnd;
                Converter = truck_Data._Converter;
                BilletShafts = truck_Data._BilletShafts;
                ValveBody = truck_Data._ValveBody;
                Transmissions = truck_Data._Transmissions;
                TractionBars = truck_Data._TractionBars;
                SolidSuspensions = truck_Data._SolidSuspensions;
            }
        }
        // SelectedInventory must name one of the 22 parts. None, or any value without a case,
        // skips the purchase and only redraws the panel.
        switch (SelectedInventory)
        {
            case InventoryType.Engine_Manifold:
                // Over the five manifold steps the six powers grow by 6, 9, 9, 7, 7 and 7. MaxRMP
                // rises by 40 and MinRMP falls by 30, with no turbine or shift change. A level
                // outside 0 to 5 matches no case, so nothing is bought.
                switch (maniLevel)
                {
                    case 0:

                        // The price is read at the current level before the increase, so level 0
                        // pays ManifoldLevel[0]. DeductAmount also plays the coin sound and saves
                        // the balance before the install sound starts.
                        if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            // The increase has to come before PowerUpgrade, because PowerUpgrade
                            // saves this field through Data_Set. Reversing the two lines would
                            // charge coins and add power while keeping the old stored level.
                            maniLevel = maniLevel + 1;
                            PowerUpgrade(2, 3, 3, 3, 3, 3, 0.0f, 0.0f, 5, 5);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            maniLevel = maniLevel + 1;
                            PowerUpgrade(1, 1, 2, 1, 1, 1, 0.0f, 0.0f, 10, 5);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            maniLevel = maniLevel + 1;
                            PowerUpgrade(1, 2, 2, 1, 1, 1, 0.0f, 0.0f, 5, 10);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            maniLevel = maniLevel + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 10, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            // Setting 5 directly has the same result as adding one to 4 and marks
                            // the manifold as fully upgraded.
                            maniLevel = 5;
                            PowerUpgrade(1, 2, 1, 1, 1, 1, 0.0f, 0.0f, 10, 5);
                        }
                        break;
                    case 5:
                        // No coins are charged at level 5. The assignment changes only the cached
                        // field, and GetInformation at the end reloads every level from the stored
                        // data before anything is drawn.
                        maniLevel = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;

                }

                break;
            case InventoryType.Engine_PipingKit:
                // Piping kit steps use the second install sound and add 2 to power1 every time, 10
                // in total. MaxRMP rises by 30 and MinRMP falls by 25 over the five steps.
                switch (pipingkit)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.PipingLevel[pipingkit]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            pipingkit = pipingkit + 1;
                            PowerUpgrade(2, 1, 1, 1, 2, 1, 0.0f, 0, 10, 5);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.PipingLevel[pipingkit]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            pipingkit = pipingkit + 1;
                            PowerUpgrade(2, 1, 1, 1, 1, 1, 0.0f, 0, 5, 5);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.PipingLevel[pipingkit]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            pipingkit = pipingkit + 1;
                            PowerUpgrade(2, 1, 1, 1, 2, 1, 0.0f, 0, 5, 5);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.PipingLevel[pipingkit]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            pipingkit = pipingkit + 1;
                            PowerUpgrade(2, 1, 1, 1, 1, 1, 0.0f, 0, 5, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.PipingLevel[pipingkit]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            pipingkit = pipingkit + 1;
                            PowerUpgrade(2, 1, 1, 1, 1, 1, 0.0f, 0, 5, 5);
                        }
                        break;
                    case 5:
                        pipingkit = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;
            case InventoryType.Engine_Pistons:
                // Piston steps use the third install sound. MaxRMP rises by 35 over the five
                // steps, and MinRMP moves only on the step from 3 to 4.
                switch (Pistons)
                {
                    case 0:


                        if (DeductAmount(UpgradeCost.PistonsLevel[Pistons]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Pistons = Pistons + 1;
                            PowerUpgrade(1, 2, 2, 1, 1, 1, 0.0f, 0, 10, 0);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.PistonsLevel[Pistons]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Pistons = Pistons + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0, 5, 0);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.PistonsLevel[Pistons]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Pistons = Pistons + 1;
                            PowerUpgrade(1, 3, 1, 1, 1, 1, 0.0f, 0, 5, 0);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.PistonsLevel[Pistons]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Pistons = Pistons + 1;
                            // The only piston step that changes the turbine, the shift and MinRMP:
                            // turbine +0.1, shift -0.1, MinRMP -5.
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.PistonsLevel[Pistons]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Pistons = Pistons + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0, 10, 0);
                        }
                        break;
                    case 5:
                        Pistons = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }

                break;
            case InventoryType.Engine_Rod:
                // Rod steps add 1 to power5 only on the first step, so power5 ends 1 higher while
                // the other powers end 5 higher. MaxRMP rises by 30 and MinRMP is never changed.
                switch (Rods)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.RodLevel[Rods]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            Rods = Rods + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0, 10, 0);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.RodLevel[Rods]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            Rods = Rods + 1;
                            PowerUpgrade(1, 1, 1, 1, 0, 1, 0.0f, 0, 5, 0);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.RodLevel[Rods]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            Rods = Rods + 1;
                            PowerUpgrade(1, 1, 1, 1, 0, 1, 0.0f, 0, 5, 0);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.RodLevel[Rods]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            Rods = Rods + 1;
                            PowerUpgrade(1, 1, 1, 1, 0, 1, 0.0f, 0, 5, 0);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.RodLevel[Rods]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            Rods = Rods + 1;
                            PowerUpgrade(1, 1, 1, 1, 0, 1, 0.0f, 0, 5, 0);
                        }
                        break;
                    case 5:
                        Rods = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }

                break;
            case InventoryType.Engine_Hads:
                // Head steps skip power6 on the first step. Across all five steps MaxRMP rises by
                // 50 and MinRMP falls by 35 (5, 5, 5, 10, 10).
                switch (Head)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.HeadLevel[Head]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Head = Head + 1;
                            PowerUpgrade(2, 1, 2, 1, 1, 0, 0.0f, 0, 10, 5);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.HeadLevel[Head]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Head = Head + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0, 10, 5);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.HeadLevel[Head]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Head = Head + 1;
                            PowerUpgrade(1, 1, 1, 2, 1, 1, 0.0f, 0, 10, 5);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.HeadLevel[Head]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Head = Head + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0, 10, 10);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.HeadLevel[Head]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Head = Head + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0, 10, 10);
                        }
                        break;
                    case 5:
                        Head = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }

                break;
            case InventoryType.Engine_Cam:
                // Every cam step adds 0.1 to the turbine and lowers the shift by 0.1, so a full
                // run gives turbine +0.5 and shift -0.5. MaxRMP rises by 30 and MinRMP falls by
                // 30.
                switch (Cam)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.CamLevel[Cam]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Cam = Cam + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 10, 10);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.CamLevel[Cam]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Cam = Cam + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.CamLevel[Cam]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Cam = Cam + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.CamLevel[Cam]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Cam = Cam + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.CamLevel[Cam]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Cam = Cam + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 5:
                        Cam = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }

                break;
            //------------------Turbo


            case InventoryType.Turbo_Turbo:
                // Turbo level 0 is not bought with coins. Levels 1 to 4 are, and those four steps
                // add 65 to MaxRMP, lower the shift by 0.6 and add 0.4 to the turbine.
                switch (Turbo)
                {
                    case 0:
                        // Only shows the purchase prompt. The level increase for this step happens
                        // in UpgradeTurboLevel, and the redraw after this switch still shows level
                        // 0 until then.
                        CheckTurboIAPTruck();
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.TurboLevel[Turbo]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            Turbo = Turbo + 1;
                            // The largest coin-paid turbo step: power1 +5 down to power5 +1, with
                            // MaxRMP +20.
                            PowerUpgrade(5, 4, 3, 2, 1, 2, 0.1f, 0.1f, 20, 5);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.TurboLevel[Turbo]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            Turbo = Turbo + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.TurboLevel[Turbo]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            Turbo = Turbo + 1;
                            PowerUpgrade(2, 1, 1, 2, 1, 1, 0.1f, 0.1f, 20, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.TurboLevel[Turbo]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            Turbo = Turbo + 1;
                            PowerUpgrade(1, 2, 1, 1, 1, 1, 0.1f, 0.3f, 20, 5);
                        }
                        break;
                    case 5:
                        Turbo = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }

                break;
            case InventoryType.Turbo_InterCooler:
                // Intercooler steps use the second install sound. Over five steps the turbine
                // gains 0.7 and the shift drops by 0.9. MinRMP ends 10 lower overall, because the
                // first step raises it by 10 and the next four lower it by 5 each.
                switch (interCooler)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.InterCoolerLevel[interCooler]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            interCooler = interCooler + 1;
                            // The negative minrpm argument is subtracted in PowerUpgrade, so this
                            // step raises MinRMP by 10 while the other steps lower it.
                            PowerUpgrade(3, 2, 1, 1, 1, 2, 0.1f, 0.1f, 5, -10);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.InterCoolerLevel[interCooler]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            interCooler = interCooler + 1;
                            PowerUpgrade(1, 1, 1, 1, 2, 1, 0.2f, 0.2f, 5, 5);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.InterCoolerLevel[interCooler]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            interCooler = interCooler + 1;
                            PowerUpgrade(2, 1, 2, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.InterCoolerLevel[interCooler]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            interCooler = interCooler + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.2f, 5, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.InterCoolerLevel[interCooler]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            interCooler = interCooler + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.2f, 0.3f, 5, 5);
                        }
                        break;
                    case 5:
                        interCooler = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }

                break;
            case InventoryType.Turbo_EGR:
                // EGR steps add 0.7 to the turbine and take 0.7 off the shift over five steps.
                // MaxRMP rises by 25 and MinRMP falls by 25, 5 each time.
                switch (EGR)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.EGR[EGR]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            EGR = EGR + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.EGR[EGR]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            EGR = EGR + 1;
                            PowerUpgrade(2, 1, 1, 1, 1, 1, 0.2f, 0.2f, 5, 5);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.EGR[EGR]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            EGR = EGR + 1;
                            PowerUpgrade(2, 1, 1, 1, 1, 1, 0.2f, 0.2f, 5, 5);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.EGR[EGR]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            EGR = EGR + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.EGR[EGR]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            EGR = EGR + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 5:
                        EGR = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }

                break;

            //-----------------Fuel

            case InventoryType.Fuel_Injectors:
                // Injector steps use the first install sound. In total MaxRMP rises by 35 and
                // MinRMP falls by 40. The second step alone adds 0.2 to the turbine and adds 2 to
                // power4.
                switch (injectors)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.InjectorsLevel[injectors]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            injectors = injectors + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 10, 5);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.InjectorsLevel[injectors]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            injectors = injectors + 1;
                            PowerUpgrade(1, 1, 1, 2, 1, 1, 0.2f, 0.2f, 10, 10);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.InjectorsLevel[injectors]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            injectors = injectors + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 10);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.InjectorsLevel[injectors]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            injectors = injectors + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.InjectorsLevel[injectors]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            injectors = injectors + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 10);
                        }
                        break;
                    case 5:
                        injectors = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }

                break;
            case InventoryType.Fuel_Pump:
                // Pump steps are identical except the first one, which adds 10 to MaxRMP instead
                // of 5. The totals are +5 to each power, turbine +0.5, shift -0.5, MaxRMP +30 and
                // MinRMP -25.
                switch (pump)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.PumpLevel[pump]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            pump = pump + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 10, 5);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.PumpLevel[pump]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            pump = pump + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.PumpLevel[pump]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            pump = pump + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.PumpLevel[pump]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            pump = pump + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.PumpLevel[pump]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            pump = pump + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                        }
                        break;
                    case 5:
                        pump = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }

                break;
            case InventoryType.Fuel_Water:
                // The first water step adds 3 to all six powers, and the later steps add 1 each,
                // so every power ends 7 higher. MaxRMP rises by 50 and MinRMP falls by 45.
                switch (water)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.WaterLevel[water]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            water = water + 1;
                            PowerUpgrade(3, 3, 3, 3, 3, 3, 0.1f, 0.1f, 20, 10);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.WaterLevel[water]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            water = water + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 10, 10);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.WaterLevel[water]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            water = water + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 10);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.WaterLevel[water]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            water = water + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.2f, 10, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.WaterLevel[water]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            water = water + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 10);
                        }
                        break;
                    case 5:
                        water = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }

                break;
            case InventoryType.Fuel_GTTuner:
                // GT tuner steps give power4 the biggest total gain, 2+3+1+1+2 = 9. MinRMP falls
                // by 10 on each of the first two steps and by 1 on each later step, 23 in all.
                switch (GTTuner)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.GtLevel[GTTuner]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            GTTuner = GTTuner + 1;
                            PowerUpgrade(2, 2, 2, 2, 2, 2, 0.1f, 0.1f, 10, 10);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.GtLevel[GTTuner]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            GTTuner = GTTuner + 1;
                            PowerUpgrade(1, 1, 1, 3, 1, 1, 0.1f, 0.1f, 10, 10);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.GtLevel[GTTuner]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            GTTuner = GTTuner + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.1f, 5, 1);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.GtLevel[GTTuner]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            GTTuner = GTTuner + 1;
                            PowerUpgrade(1, 2, 1, 1, 1, 2, 0.1f, 0.2f, 10, 1);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.GtLevel[GTTuner]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            GTTuner = GTTuner + 1;
                            PowerUpgrade(1, 1, 1, 2, 1, 1, 0.2f, 0.3f, 10, 1);
                        }
                        break;
                    case 5:
                        GTTuner = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;
            case InventoryType.Fuel_BDXTuner:
                // BDX tuner steps give the largest rev gain in the shop: MaxRMP rises by 85 (20,
                // 20, 20, 15, 10). MinRMP falls by 14, and the turbine gains 0.9.
                switch (BDXTuner)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.BDXTunerLevel[BDXTuner]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            BDXTuner = BDXTuner + 1;
                            PowerUpgrade(2, 2, 2, 2, 2, 2, 0.2f, 0.3f, 20, 10);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.BDXTunerLevel[BDXTuner]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            BDXTuner = BDXTuner + 1;
                            PowerUpgrade(1, 1, 1, 2, 1, 1, 0.2f, 0.3f, 20, 1);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.BDXTunerLevel[BDXTuner]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            BDXTuner = BDXTuner + 1;
                            // The step from 2 to 3 adds 3 to every power, the biggest single power
                            // jump among the BDX steps.
                            PowerUpgrade(3, 3, 3, 3, 3, 3, 0.2f, 0.3f, 20, 1);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.BDXTunerLevel[BDXTuner]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            BDXTuner = BDXTuner + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.2f, 15, 1);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.BDXTunerLevel[BDXTuner]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            BDXTuner = BDXTuner + 1;
                            PowerUpgrade(1, 1, 1, 2, 1, 1, 0.2f, 0.3f, 10, 1);
                        }
                        break;
                    case 5:
                        BDXTuner = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;
            //------------DriveTrain
            case InventoryType.DriveTrain_Axles:
                // Axle steps change only the six powers, 1 each per step, and leave the turbine,
                // shift and both rev limits alone.
                switch (Axles)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.AxlesLevel[Axles]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Axles = Axles + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 0);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.AxlesLevel[Axles]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Axles = Axles + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0, 0, 0, 0);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.AxlesLevel[Axles]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Axles = Axles + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0, 0, 0, 0);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.AxlesLevel[Axles]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Axles = Axles + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0, 0, 0, 0);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.AxlesLevel[Axles]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            Axles = Axles + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0, 0, 0, 0);
                        }
                        break;
                    case 5:
                        Axles = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;
            case InventoryType.DriveTrain_RearEnd:
                // Rear end steps match the axle ones, except the step from 3 to 4, which also adds
                // 0.1 to the turbine, lowers the shift by 0.2, and moves MaxRMP up 10 and MinRMP
                // down 5.
                switch (RearEnd)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.RearLevel[RearEnd]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            RearEnd = RearEnd + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0, 0, 0, 0);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.RearLevel[RearEnd]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            RearEnd = RearEnd + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0, 0, 0, 0);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.RearLevel[RearEnd]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            RearEnd = RearEnd + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0, 0, 0, 0);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.RearLevel[RearEnd]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            RearEnd = RearEnd + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.2f, 10, 5);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.RearLevel[RearEnd]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            RearEnd = RearEnd + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0, 0, 0, 0);
                        }
                        break;
                    case 5:
                        RearEnd = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Transmision



            case InventoryType.Transmissions_Converter:
                // Converter steps never touch the turbine and lower the shift only on the first
                // two steps. MaxRMP rises by 50, and MinRMP falls by 10, then by 1 on each later
                // step, 14 in all.
                switch (Converter)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.ConverterLevel[Converter]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Converter = Converter + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.1f, 10, 10);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.ConverterLevel[Converter]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Converter = Converter + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.1f, 10, 1);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.ConverterLevel[Converter]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Converter = Converter + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 10, 1);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.ConverterLevel[Converter]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Converter = Converter + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 10, 1);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.ConverterLevel[Converter]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Converter = Converter + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 10, 1);
                        }
                        break;
                    case 5:
                        Converter = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;
            case InventoryType.Transmissions_BilletShafts:
                // Every billet shaft step is the same: each power +1 and MinRMP -10. A full run
                // lowers MinRMP by 50 and leaves MaxRMP as it was.
                switch (BilletShafts)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.BilletLevel[BilletShafts]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            BilletShafts = BilletShafts + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 10);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.BilletLevel[BilletShafts]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            BilletShafts = BilletShafts + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 10);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.BilletLevel[BilletShafts]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            BilletShafts = BilletShafts + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 10);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.BilletLevel[BilletShafts]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            BilletShafts = BilletShafts + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 10);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.BilletLevel[BilletShafts]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            BilletShafts = BilletShafts + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 10);
                        }
                        break;
                    case 5:
                        BilletShafts = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;
            case InventoryType.Transmissions_ValveBody:
                // Uses the same per-step numbers as billet shafts but plays the first install
                // sound instead of the third.
                switch (ValveBody)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.ValveBodyLevel[ValveBody]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            ValveBody = ValveBody + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 10);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.ValveBodyLevel[ValveBody]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            ValveBody = ValveBody + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 10);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.ValveBodyLevel[ValveBody]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            ValveBody = ValveBody + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 10);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.ValveBodyLevel[ValveBody]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            ValveBody = ValveBody + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 10);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.ValveBodyLevel[ValveBody]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            ValveBody = ValveBody + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 10);
                        }
                        break;
                    case 5:
                        ValveBody = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;
            case InventoryType.Transmissions_Transmission:
                // Each transmission step lowers the shift by 0.1 and MinRMP by 1, so five steps
                // give shift -0.5 and MinRMP -5, plus 5 on each power.
                switch (Transmissions)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.TransmissionLevel[Transmissions]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Transmissions = Transmissions + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.1f, 0, 1);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.TransmissionLevel[Transmissions]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Transmissions = Transmissions + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.1f, 0, 1);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.TransmissionLevel[Transmissions]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Transmissions = Transmissions + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.1f, 0, 1);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.TransmissionLevel[Transmissions]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Transmissions = Transmissions + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.1f, 0, 1);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.TransmissionLevel[Transmissions]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_2);
                            Transmissions = Transmissions + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.1f, 0, 1);
                        }
                        break;
                    case 5:
                        Transmissions = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;

            // Suspenstion


            case InventoryType.Suspensions_TractionBars:
                // Each traction bar step adds 1 to every power and lowers MinRMP by 1, with no
                // change to the turbine, shift or MaxRMP.
                switch (TractionBars)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.TranctionBarLevel[TractionBars]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            TractionBars = TractionBars + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 1);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.TranctionBarLevel[TractionBars]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            TractionBars = TractionBars + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 1);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.TranctionBarLevel[TractionBars]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            TractionBars = TractionBars + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 1);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.TranctionBarLevel[TractionBars]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            TractionBars = TractionBars + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 1);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.TranctionBarLevel[TractionBars]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
                            TractionBars = TractionBars + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 1);
                        }
                        break;
                    case 5:
                        TractionBars = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;
            case InventoryType.Suspensions_SolidSuspension:
                // Uses the same per-step numbers as traction bars but plays the first install
                // sound.
                switch (SolidSuspensions)
                {
                    case 0:

                        if (DeductAmount(UpgradeCost.SolidLevel[SolidSuspensions]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            SolidSuspensions = SolidSuspensions + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 1);
                        }
                        break;
                    case 1:
                        if (DeductAmount(UpgradeCost.SolidLevel[SolidSuspensions]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            SolidSuspensions = SolidSuspensions + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 1);
                        }
                        break;
                    case 2:
                        if (DeductAmount(UpgradeCost.SolidLevel[SolidSuspensions]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            SolidSuspensions = SolidSuspensions + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 1);
                        }
                        break;
                    case 3:
                        if (DeductAmount(UpgradeCost.SolidLevel[SolidSuspensions]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            SolidSuspensions = SolidSuspensions + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 1);
                        }
                        break;
                    case 4:
                        if (DeductAmount(UpgradeCost.SolidLevel[SolidSuspensions]))
                        {
                            MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_1);
                            SolidSuspensions = SolidSuspensions + 1;
                            PowerUpgrade(1, 1, 1, 1, 1, 1, 0.0f, 0.0f, 0, 1);
                        }
                        break;
                    case 5:
                        SolidSuspensions = 4;
                        Message.instance.AppearMessage("This Item is fully Upgraded");
                        break;
                }
                break;
        }
        // Logs the cached manifold level whichever part was chosen.
        Debug.Log(maniLevel);
        // Redraws pips and price from freshly loaded data. The coin label was already updated
        // inside DeductAmount on a successful purchase.
        GetInformation(SelectedInventory);
       
    }

    /// <summary>
    /// Picks the product id for the selected truck and shows the $0.99 turbo confirmation with the
    /// IAPTurbo case. It charges nothing and changes no level itself.
    /// </summary>
    void CheckTurboIAPTruck()
    {
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (TruckInventory truck_Data in Truck_data._data)
        {
            if (truck_Data._isselected)
            {
                Debug.Log(truck_Data._TruckId);
                // The index is truck id minus one, so ids 1 to 20 are valid. An id of 0 or above
                // 20 throws IndexOutOfRangeException on this line, before TurboIAp is set or the
                // message appears.
                Debug.Log(TruckIAP[truck_Data._TruckId - 1]);
                TurboIAp= TruckIAP[truck_Data._TruckId-1];
                // If several trucks are flagged as selected, the prompt is shown once for each,
                // and TurboIAp ends up holding the last truck's id.
                Message.instance.ShowResultMessage("Are you sure you want to buy Turbo for $0.99",MessageboxCase.IAPTurbo);
            }
        }
    }
    /// <summary>
    /// Grants one turbo level without charging coins, then saves through PowerUpgrade and redraws.
    /// It uses the cached Turbo and other fields as they stand. UpgradeItemLevel loads them just
    /// before sending turbo level 0 to the prompt, which makes this step 0 to 1.
    /// </summary>
    public void UpgradeTurboLevel()
    {
        MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._install_3);
        Turbo = Turbo + 1;
        // The turbine argument of 3 is the same bonus TurboOnUpdate gives trucks that already own
        // a turbo, alongside the power and rev gains of this first turbo level.
        PowerUpgrade(5, 5, 6, 5, 3, 2, 3f, 0.1f, 20, 10);
        // Redraws SelectedInventory, so after a turbo grant the panel shows the turbo only if that
        // is still the selected part.
        GetInformation(SelectedInventory);
    }

    /// <summary>
    /// Called once from Start. It gives the selected truck +3 turbine power if it already owns a
    /// turbo level, saving through PowerUpgrade.
    /// </summary>
    void TurboOnUpdate()
    {

        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (TruckInventory truck_Data in Truck_data._data)
        {
            if (truck_Data._isselected)
            {
                // All levels are loaded before PowerUpgrade because its Data_Set call writes every
                // cached field. Without this copy, fields still at their default 0 would overwrite
                // the truck's stored levels.
                maniLevel = truck_Data._Manifold;
                pipingkit = truck_Data._PipingKit;
                Pistons = truck_Data._Pistons;
                Rods = truck_Data._Rods;
                Head = truck_Data._Head;
                Cam = truck_Data._Cam;
                Turbo = truck_Data._Turbo;
                interCooler = truck_Data._interCooler;
                EGR = truck_Data._EGR;
                injectors = truck_Data._injectors;
                pump = truck_Data._pump;
                water = truck_Data._water;
                GTTuner = truck_Data._GTTuner;
                BDXTuner = truck_Data._BDXTuner;
                Axles = truck_Data._Axles;
                RearEnd = truck_Data._RearEnd;
                Converter = truck_Data._Converter;
                BilletShafts = truck_Data._BilletShafts;
                ValveBody = truck_Data._ValveBody;
                Transmissions = truck_Data._Transmissions;
                TractionBars = truck_Data._TractionBars;
                SolidSuspensions = truck_Data._SolidSuspensions;

                // Only trucks that already own a turbo get the +3 turbine power.
                if (truck_Data._isselected&& truck_Data._Turbo>0)
                {
                    PowerUpgrade(0, 0, 0, 0, 0, 0, 3f, 0f, 0, 0);
                }
            }
        }
      
    }
    /// <summary>
    /// A second way to buy manifold levels. Unlike the manifold branch of UpgradeItemLevel, it
    /// plays no install sound, uses its own deltas and redraws whatever SelectedInventory names.
    /// </summary>
    public void UpgradeManifoldLevel()
    {
        Truck_data._data = MonoSingleton<DataController>.Instance.Get_Data();
        foreach (TruckInventory truck_Data in Truck_data._data)
        {
            if (truck_Data._isselected)
            {
                // Only maniLevel is reloaded here. PowerUpgrade still saves the other 21 cached
                // fields, so they hold the stored levels only if GetInformation, UpgradeItemLevel
                // or TurboOnUpdate last filled them for this same truck.
                maniLevel = truck_Data._Manifold;
            }
        }
            switch (maniLevel)
        {
            case 0:

                // As elsewhere, the price is read at the level before the increase, and a failed
                // deduction leaves both the level and the stats untouched.
                if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                {                  
                    maniLevel = maniLevel + 1;
                    // These deltas add turbine and shift changes on every step, which the manifold
                    // branch of UpgradeItemLevel never does. Over five steps the turbine gains 0.7
                    // and the shift drops by 0.9.
                    PowerUpgrade(1, 2, 2, 1, 1, 1, 0.1f, 0.1f, 5, 5);
                }
                break;
            case 1:
                if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                {                
                    maniLevel = maniLevel + 1;
                    PowerUpgrade(1, 1, 2, 1, 1, 1, 0.2f, 0.2f, 10, 5);
                }
                break;
            case 2:
                if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                {                   
                    maniLevel = maniLevel + 1;
                    PowerUpgrade(1, 2, 2, 1, 1, 1, 0.1f, 0.1f, 5, 10);
                }
                break;
            case 3:
                if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                {                   
                    maniLevel = maniLevel + 1;
                    PowerUpgrade(1, 1, 1, 1, 1, 1, 0.1f, 0.2f, 10, 5);
                }
                break;
            case 4:
                if (DeductAmount(UpgradeCost.ManifoldLevel[maniLevel]))
                {                    
                    maniLevel = 5;
                    PowerUpgrade(1, 2, 1, 1, 1, 1, 0.2f, 0.3f, 10, 5);
                }
                break;
            case 5:
                // No charge at level 5. GetInformation reloads the stored levels right after, so
                // the cached 4 is not what gets drawn.
                maniLevel = 4;
                Message.instance.AppearMessage("This Item is fully Upgraded");
                break;

        }
        Debug.Log(maniLevel);
        // Redraws the part in SelectedInventory, which is the manifold only if GetInformation last
        // drew it.
        GetInformation(SelectedInventory);
    }
}

/// <summary>
/// Shop part categories. The parts take the values 0 to 21 in this order, then None (no part) 22,
/// and Unity stores enum fields assigned in the inspector as those integers. Inserting or
/// reordering members therefore changes which part existing assignments point to.
/// </summary>
public enum InventoryType
{
    /// <summary>
    /// GetInformation and UpgradeItemLevel match on names rather than positions, so their case
    /// order need not follow this list. Only stored integer values depend on the order.
    /// </summary>
    Engine_Manifold,
    Engine_PipingKit,
    Engine_Pistons,
    Engine_Rod,
    Engine_Hads,
    Engine_Cam,
    Turbo_Turbo,
    Turbo_InterCooler,
    Turbo_EGR,
    /// <summary>
    /// Fuel_Pump comes before Fuel_Injectors and Fuel_Water here, with value 9, even though the
    /// shop switches list water and injectors first.
    /// </summary>
    Fuel_Pump,
    Fuel_Injectors,
    Fuel_Water,
    Fuel_GTTuner,
    Fuel_BDXTuner,
    DriveTrain_Axles,
    DriveTrain_RearEnd,
    Transmissions_Converter,
    Transmissions_BilletShafts,
    Transmissions_ValveBody,
    Transmissions_Transmission,
    Suspensions_TractionBars,
    Suspensions_SolidSuspension,
    /// <summary>
    /// No shop switch has a case for None, so GetInformation with None only resets the pips and
    /// reloads the levels, leaving the price text as it was. UpgradeItemLevel with None buys
    /// nothing.
    /// </summary>
    None
};
