/*
 * Drives a three-level sliding menu (main, second, third), a bottom bar, an info panel and many
 * detail panels from UI button callbacks. Button handlers set flags such as startMoveanim or
 * thirdbackAnim, and FixedUpdate slides the menus each physics step until the tracked
 * RectTransform passes its stop position, then clears the flag. Most handlers first call
 * ShutDownPanels or ShutDownBottomPanels, activate one panel and call RefreshInfoPanel, which
 * cancels any pending close started by CloseInformationPanel. The AndroidBackButtons components
 * are enabled or disabled per level so only some of them react to Escape. Purchase and settings
 * confirmations go through Message.instance with a MessageboxCase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIController : MonoBehaviour {
	public Text MenuName;
	public RectTransform MainMenu;
	public RectTransform SecondMenu;
	public RectTransform ThirdMenu;
	public GameObject bottomRect;

	/// <summary>
	/// The scroll rect being slid back; set by BackTransform or SecondBackTransform and read by
	/// FixedUpdate on every step while a back flag is set, so it must not be null then.
	/// </summary>
	RectTransform newtransform;
	RectTransform thirdtransform;
	/// <summary>
	/// Slide flags read by FixedUpdate; each stays true until its stop check passes. startMoveanim
	/// and startbackAnim move between the main and second level, thirdMoveanim and thirdbackAnim
	/// between the second and third.
	/// </summary>
	bool startMoveanim;
	bool thirdMoveanim;
	bool startbackAnim;
	bool thirdbackAnim;
	bool bottomAnim;
	/// <summary>
	/// AllContainers are deactivated when the slide back to the main menu ends, AllThirdContainers
	/// when the slide back from the third level ends.
	/// </summary>
	public GameObject[] AllContainers;
	public GameObject[] AllThirdContainers;
	public GameObject[] AllBottomBars;
	public GameObject[] AllServicesItems;
	public GameObject[] AllGarageItems;
	public GameObject[] AllUpgradeButtons;
	public GameObject[] AllTruckPanels;
	public GameObject InfoPanel;
	//full panels
	public GameObject ShopItem;
	public GameObject ServicesPanel;
	public GameObject GaragePanel;
	public GameObject PointsPanel;
	public GameObject TruckPanel;
	public GameObject TruckInfoPanel;
	public GameObject WheelInfoPanel;
	public GameObject RaceInfoPanel;
	public GameObject DailyBonusInfoPanel;
	public GameObject MileStonePanel;
	public GameObject CareerInfoPanel;
	public GameObject CareerPanel;
	public GameObject OnlineRacePanel;
	GameObject selectedButton;
	public GameObject MainMenuCanvas;

	/// <summary>
	/// Index 0 is the handler enabled only around the main level, and the last one is the only
	/// handler left enabled at the third level, as the enable and disable calls below assume.
	/// </summary>
	public GameObject[] AndroidBackButtons;

	//ai sllider speed rate
	public Text AISliderSpeedtext;
	public Text TorqueSpeedtext;

	Color MenuGray;
	Color GarageColor;

	public Text RaceEnteredText;
	public Text RaceWonText;
	public GameObject[] GarageColorPanels;
	GameObject TJ_Btn;
	// Use this for initialization
	public void Start ()
	{
		// Fixed RGBA hex literals; GarageColor tints the garage panels when the garage opens and
		// MenuGray restores them in BackTransform.
		MenuGray = new Color();
		ColorUtility.TryParseHtmlString("#CACACAFF", out MenuGray);
		GarageColor = new Color();
		ColorUtility.TryParseHtmlString("#D6B560FF", out GarageColor);
	}

	public void SliderSpeedTexrChange(Slider _speedAI)
	{
		// The "000" format pads to at least three digits, so a slider value of 45 shows as "045".
		AISliderSpeedtext.text = _speedAI.value.ToString("000");
	}

	public void TorqueSpeedTexrChange(Slider _speedAI)
	{
		TorqueSpeedtext.text = _speedAI.value.ToString("000");
	}

	public void DisableGameOBject(GameObject _obj)
	{
		_obj.SetActive(false);
	}

	public void EnableGameOBject(GameObject _obj)
	{
		_obj.SetActive(true);
	}

	public void EnableTapjoyButton(GameObject _obj)
	{
		_obj.SetActive(true);
	}

	public void EnableTJOBject(GameObject _obj)
	{
		_obj.SetActive(true);
	}

	/// <summary>
	/// Only stores the object in TJ_Btn and shows a loading message; it does not deactivate the
	/// object here.
	/// </summary>
	public void TabjoyButtonDisable(GameObject obj)
	{
		TJ_Btn = obj;
		Message.instance.AppearMessage("Initializing Tapjoy...");
	}

	private void DisableTJ_Btn()
	{
		Message.instance.CloseMessageBox();
	}

	public void SpendCurrency()
	{
	}

	//-----------------------------First Menu----------------------------
	public void FirstShopMenuTransform(GameObject _secondMenu)
	{
		
		// Only an object named exactly GarageController gets the garage tint; renaming it in the
		// scene silently drops the tint.
		if (_secondMenu.gameObject.name == "GarageController")
		{
			foreach (GameObject _image in GarageColorPanels)
			{
				_image.GetComponent<Image>().color = GarageColor;
			}
		}
		
		// Disabling the main-level back handler stops Escape from acting on the main menu while
		// the second level is shown.
		AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = false;

		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);

		// Without a bought truck the menu does not move; the player only gets the purchase prompt.
		if (!TruckShop.Instance.FirstTruckBuy())
		{
			ShutDownBottomPanels();
			Message.instance.ShowResultMessage("Please go to shop and purchase a Truck", MessageboxCase.FirstBuyTruck);
		}
		else
		{
			ShutDownBottomPanels();
			Message.instance.CloseMessageBox();
			_secondMenu.SetActive(true);
			// Points the scroll view at the newly activated menu before the slide flag is set, so
			// the scroll rect works on the menu that is now shown.
			SecondMenu.GetComponent<ScrollRect>().content = _secondMenu.GetComponent<RectTransform>();
			startMoveanim = true;
		}
	}

	/// <summary>
	/// Same as the success path of FirstShopMenuTransform but without the truck check or garage
	/// tint, and it also sets the title to SHOP.
	/// </summary>
	public void ShopButton(GameObject _secondMenu)
	{
		AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = false;

		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		ShutDownBottomPanels();
		Message.instance.CloseMessageBox();
		_secondMenu.SetActive(true);
		SecondMenu.GetComponent<ScrollRect>().content = _secondMenu.GetComponent<RectTransform>();
		startMoveanim = true;
		MenuName.text = "SHOP";
	}

	//-----------------------------Second Menu----------------------------
	public void ThirdShopMenuTransform(GameObject _thirdMenu)
	{
		// Disables every back handler and then re-enables only the last, so at the third level
		// only that one responds to Escape; the re-enable must come after the loop because the
		// loop covers the last one too.
		foreach (GameObject _buttons in AndroidBackButtons)
		{
			_buttons.GetComponent<AndroidBackButton>().enabled = false;
		}
		AndroidBackButtons[AndroidBackButtons.Length - 1].GetComponent<AndroidBackButton>().enabled = true;
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		Message.instance.CloseMessageBox();
		ShutDownPanels();
		TruckPanel.SetActive(true);
		_thirdMenu.SetActive(true);

		ShutDownBottomPanels();
		// Starts the animated close of the info panel; the panel is deactivated 1.5 s later unless
		// RefreshInfoPanel cancels it first.
		CloseInformationPanel(1.5f);
		// The wheel check runs only once the FirstTruckBuy preference key exists.
		if (PlayerPrefs.HasKey("FirstTruckBuy"))
		{
			TruckShop.Instance.CheckWheel();
		}
		ThirdMenu.GetComponent<ScrollRect>().content = _thirdMenu.GetComponent<RectTransform>();
		thirdMoveanim = true;
	}

	/// <summary>
	/// Returns from the second level to the main menu: resets the garage tint, re-enables the main
	/// back handler and sets startbackAnim so FixedUpdate slides _thistransform, MainMenu and
	/// ThirdMenu to the right.
	/// </summary>
	public void BackTransform(RectTransform _thistransform)
	{
		foreach (GameObject _image in GarageColorPanels)
		{
			_image.GetComponent<Image>().color = MenuGray;
		}

		AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = true;
		
		if (_thistransform.gameObject.name == "SecondScrollRect")
		{
			AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = true;
		}

		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		newtransform = _thistransform;
		startbackAnim = true;
		ShutDownPanels();
		Message.instance.CloseMessageBox();
		if (PlayerPrefs.HasKey("FirstTruckBuy"))
		{
			TruckShop.Instance.CheckWheel();
		}
		CloseInformationPanel(1.5f);
	}

	/// <summary>
	/// Sets the animator's IsClose flag and schedules CloseInfo by name after _time seconds;
	/// RefreshInfoPanel cancels with the same string, so renaming CloseInfo breaks both without a
	/// compile error.
	/// </summary>
	public void CloseInformationPanel(float _time)
	{
		InfoPanel.GetComponent<Animator>().SetBool("IsClose", true);
		Invoke("CloseInfo", _time);
	}

	/// <summary>
	/// Deactivates the full-size detail panels; TruckPanel is not among them, so callers that need
	/// it hidden or shown handle it themselves.
	/// </summary>
	private void ShutDownPanels()
	{
		ShopItem.SetActive(false);
		ServicesPanel.SetActive(false);
		GaragePanel.SetActive(false);
		PointsPanel.SetActive(false);
		TruckInfoPanel.SetActive(false);
		RaceInfoPanel.SetActive(false);
		WheelInfoPanel.SetActive(false);
		DailyBonusInfoPanel.SetActive(false);
		MileStonePanel.SetActive(false);
		CareerInfoPanel.SetActive(false);
		CareerPanel.SetActive(false);
		OnlineRacePanel.SetActive(false);
	}

	/// <summary>
	/// Returns from the third level to the second: every back handler except index 0 is enabled,
	/// and thirdbackAnim makes FixedUpdate slide _thistransform and SecondMenu to the right.
	/// </summary>
	public void SecondBackTransform(RectTransform _thistransform)
	{
		foreach (GameObject _buttons in AndroidBackButtons)
		{
			_buttons.GetComponent<AndroidBackButton>().enabled = true;
		}
		AndroidBackButtons[0].GetComponent<AndroidBackButton>().enabled = false;
		
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		ShutDownPanels();
		Message.instance.CloseMessageBox();
		newtransform = _thistransform;
		thirdbackAnim = true;
		// All truck panels and shop trucks are hidden first, then CheckTruckBought and CheckWheel
		// run only if FirstTruckBuy exists.
		foreach (GameObject _panel in AllTruckPanels)
		{
			_panel.SetActive(false);
		}
		TruckShop.Instance.DisableAllTrucks();
		if (PlayerPrefs.HasKey("FirstTruckBuy"))
		{
			TruckShop.Instance.CheckTruckBought();
			TruckShop.Instance.CheckWheel();
		}
		ShutDownBottomPanels();
		CloseInformationPanel(1.5f);
	}

	private void CloseInfo()
	{
		InfoPanel.SetActive(false);
	}


	//-----------------------------Bottom Bar----------------------------
	public void MoveBotombAR(GameObject thisBar)
	{
		// Same purchase gate as FirstShopMenuTransform; with no truck bought the bar stays closed
		// and the prompt appears.
		if (!TruckShop.Instance.FirstTruckBuy())
		{
			ShutDownBottomPanels();
			Message.instance.ShowResultMessage("Please go to shop and purchase a Truck", MessageboxCase.FirstBuyTruck);
		}
		else
		{
			Message.instance.CloseMessageBox();
			ShutDownBottomPanels();
			ShutDownPanels();
			thisBar.gameObject.SetActive(true);
			bottomRect.GetComponent<ScrollRect>().content = thisBar.GetComponent<RectTransform>();
			// Makes the bar the EventSystem's selected object; the 0.1 s delay closes the info
			// panel much sooner than the 1.5 s used by the menu transitions.
			EventSystem.current.SetSelectedGameObject(thisBar);
			CloseInformationPanel(0.1f);
			TruckShop.Instance.CheckWheel();
		}
	}

	/// <summary>
	/// Like MoveBotombAR without the purchase gate, ShutDownPanels or wheel check, so open detail
	/// panels stay visible.
	/// </summary>
	public void TruckBottomBar(GameObject thisBar)
	{
		Message.instance.CloseMessageBox();
		ShutDownBottomPanels();
		thisBar.gameObject.SetActive(true);
		bottomRect.GetComponent<ScrollRect>().content = thisBar.GetComponent<RectTransform>();
		EventSystem.current.SetSelectedGameObject(thisBar);
		CloseInformationPanel(0.1f);
	}

	//------------------------------ DAILY BONUS -----------------------------
	public void OpenDailyBonusPanel()
	{
		ShutDownPanels();
		DailyBonusInfoPanel.SetActive(true);
		RefreshInfoPanel();
	}

	//------------------------------ MILESTONES -----------------------------
	public void OpenMileStones()
	{
		ShutDownPanels();
		MileStonePanel.SetActive(true);
		RefreshInfoPanel();
	}

	//------------------------------ POINTS -----------------------------
	public void OpenPointsInfo(int _id)
	{
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		Message.instance.CloseMessageBox();
		// Ids 0 to 6 each show one confirmation with its own MessageboxCase; any other id only
		// plays the click and closes the message box.
		if (_id == 0)
		{
			Message.instance.ShowResultMessage("Are you sure you want to buy 3100 points for $0.99", MessageboxCase.IAP3100);
		}
		if (_id == 1)
		{
			Message.instance.ShowResultMessage("Are you sure you want to buy 6800 points for $1.99", MessageboxCase.IAP6800);
		}
		if (_id == 2)
		{
			Message.instance.ShowResultMessage("Are you sure you want to buy 16300 points for $4.99", MessageboxCase.IAP16300);
		}
		if (_id == 3)
		{
			Message.instance.ShowResultMessage("Are you sure you want to buy 34500 points for $9.99", MessageboxCase.IAP34500);
		}
		if (_id == 4)
		{
			Message.instance.ShowResultMessage("Are you sure you want to buy 85000 points for $19.99", MessageboxCase.IAP85000);
		}
		if (_id == 5)
		{
			Message.instance.ShowResultMessage("Are you sure you want to buy 25 Gems for $1.99", MessageboxCase.IAP25Gems);
		}
		if (_id == 6)
		{
			Message.instance.ShowResultMessage("Are you sure you want to buy 150 Gems for $4.99", MessageboxCase.IAP150Gems);
		}
	}

	//------------------------------ TRUCKS -----------------------------
	public void buyThreeTrucks()
	{
		Message.instance.ShowResultMessage("Are you sure you want to buy 3 Truck Deal for <b>$4.99</b> \n This purchase will unlock the following trucks: <b>Thunder Tear </b>, <b> Country Boy </b>, and <b>Dominance</b>", MessageboxCase.IAP3Trucks);
	}

	/// <summary>
	/// Only ever activates the button, when Check3Trucks returns false; it never hides it here.
	/// </summary>
	public void EnableTrauckIAPButton(GameObject _TruckIAP)
	{
		if (!TruckShop.Instance.Check3Trucks())
		{
			_TruckIAP.SetActive(true);
		}
	}

	//--------------------------RACES INFORMATION PANEL-------------------------
	public void RaceInfoPanelOpen(int _id)
	{
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		// Turning the panel off before RefreshInfoPanel and on afterwards re-activates it even
		// when it was already open.
		RaceInfoPanel.SetActive(false);

		RefreshInfoPanel();
		RaceInfoPanel.SetActive(true);
		// Buttons pass 1-based ids: _id 1 selects index 0 in both RaceInventory and GameManager.
		RaceInventory.Instance.GetRaceType(_id - 1);
		GameManager.Instance.OpenVictory(_id - 1);
		Debug.Log(_id);
	}
	//--------------------------CAREER PANEL-------------------------
	public void CareerInfoPanelOpen(int CareerId)
	{
		CareerPanel.SetActive(true);
		CareerManager.Instance.OpenCareerMap(CareerId);
	}

	public void OpenCreerRacePanel()
	{
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		CareerInfoPanel.SetActive(false);

		RefreshInfoPanel();
		CareerInfoPanel.SetActive(true);
	}

	//-----------------------------ONLINE RACES-----------------------------
	public void OpenOnlineRacePanel()
	{
		// Delays the real work by 0.3 s through Invoke, which finds the method by its name, so
		// OpenOnlinePanel must keep that exact name.
		Invoke("OpenOnlinePanel",0.3f);
	}

	private void OpenOnlinePanel()
	{
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);

		// PlayerPrefs.GetInt returns 0 for keys never saved, so a new player sees 0 races entered
		// and 0 won.
		RaceEnteredText.text = "Races Entered: " + PlayerPrefs.GetInt("OnlineEntered").ToString();
		RaceWonText.text = "Races Won: " + PlayerPrefs.GetInt("OnlineWon").ToString();

		Debug.Log(PlayerPrefs.GetString("OnlinePlayerNAme"));
		OnlineRacePanel.SetActive(false);

		RefreshInfoPanel();
		OnlineRacePanel.SetActive(true);
		// The name field is filled only when a name was saved earlier; otherwise it keeps its
		// current text.
		if (PlayerPrefs.HasKey("OnlinePlayerNAme"))
		{
			GameManager.Instance.PlayerNameInput.text = PlayerPrefs.GetString("OnlinePlayerNAme");
		}
	}
	//***********Shop**********

	//-------------------------SERVICE ITEM----------------------------
	public void OpenServiceItem(GameObject _services)
	{
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		foreach (GameObject _item in AllServicesItems)
		{
			_item.SetActive(false);
		}
		ServicesPanel.SetActive(true);

		RefreshInfoPanel();
		_services.SetActive(true);
	}

	//-------------------------GARAGE ITEM----------------------------
	public void OpenSuspensionItems(GameObject _Slider)
	{
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		// If no suspension is available nothing opens and only a prompt appears.
		if (TruckShop.Instance.IsSuspensionAvailabke())
		{
			foreach (GameObject _item in AllGarageItems)
			{
				_item.SetActive(false);
			}
			MenuCameraPositions.Instance.ChangePosition(1);
			GaragePanel.SetActive(true);

			RefreshInfoPanel();
			_Slider.SetActive(true);
			TruckShop.Instance.PartName.text = _Slider.name;
		}
		else
		{
			Message.instance.AppearMessage("Buy Suspension");
		}
	}

	public void OpenGearItems(GameObject _Slider)
	{
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);

		// Each slider name needs its own unlock; because of &&, UnlockGarageItems is called only
		// for the branch whose name matches. A name matching none of the four, or a locked item,
		// leaves everything unchanged after the click sound.
		if (_Slider.name == "ENGINE RPM" && TruckShop.Instance.UnlockGarageItems(TruckShop.UnlockItems.RPM))
		{
			SetupGearEngine();
			_Slider.SetActive(true);
			TruckShop.Instance.PartName.text = _Slider.name;
		}

		if (_Slider.name == "FINAL DRIVE" && TruckShop.Instance.UnlockGarageItems(TruckShop.UnlockItems.FinalGearRatio))
		{
			SetupGearEngine();
			_Slider.SetActive(true);
			TruckShop.Instance.PartName.text = _Slider.name;
		}

		if (_Slider.name == "SHIFT" && TruckShop.Instance.UnlockGarageItems(TruckShop.UnlockItems.ShiftDuration))
		{
			SetupGearEngine();
			_Slider.SetActive(true);
			TruckShop.Instance.PartName.text = _Slider.name;
		}
		
		if (_Slider.name == "SHIFT UP RPM" && TruckShop.Instance.UnlockGarageItems(TruckShop.UnlockItems.ShiftUpRPM))
		{
			SetupGearEngine();
			_Slider.SetActive(true);
			TruckShop.Instance.PartName.text = _Slider.name;
		}
	}

	/// <summary>
	/// Shared setup for the gear sliders: hides all garage items, shows the garage panel, moves the
	/// camera to position 1 and refreshes the info panel before the caller activates its slider.
	/// </summary>
	private void SetupGearEngine()
	{
		foreach (GameObject _item in AllGarageItems)
		{
			_item.SetActive(false);
		}
		GaragePanel.SetActive(true);
		MenuCameraPositions.Instance.ChangePosition(1);
		RefreshInfoPanel();
	}


	//-------------------------SHOP ITEM----------------------------
	public void OpenShopItem(GameObject _Categorybtn)
	{
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		foreach (GameObject _item in AllUpgradeButtons)
		{
			_item.SetActive(false);
		}
		PointsPanel.SetActive(false);
		ShopItem.SetActive(true);

		RefreshInfoPanel();
		_Categorybtn.SetActive(true);
	}

	//-------------------------SHOW WHEELS----------------------------
	public void ShowWheelsInfo(int id)
	{
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		foreach (GameObject _item in AllUpgradeButtons)
		{
			_item.SetActive(false);
		}
		// TruckShop fills the wheel information for id before the panel is activated.
		TruckShop.Instance.GetWheelInformation(id);

		WheelInfoPanel.SetActive(true);
		RefreshInfoPanel();
	}

	//-------------------------SHOW TRUCKS----------------------------
	public void ShowTruckInfo(int _id)
	{
		SoundManager.Instance.PlaySoundFx(SoundManager.Instance._buttonClick);
		foreach (GameObject _item in AllUpgradeButtons)
		{
			_item.SetActive(false);
		}
		// The truck data for _id is loaded before TruckPanel and TruckInfoPanel are shown.
		TruckShop.Instance.GetTruckInformation(_id);

		TruckPanel.SetActive(true);
		TruckInfoPanel.SetActive(true);
		RefreshInfoPanel();
	}

	public void ShutDownBottomPanels()
	{
		// Index 0 up to Length - 1 covers every bar; an empty array does nothing.
		for (int i = 0; i <= AllBottomBars.Length - 1; i++)
		{
			AllBottomBars[i].SetActive(false);
		}
	}
	//-----------------------------BUTTON INFORMATION ANIM END------------------------

	void FixedUpdate()
	{
		// Each active flag moves its menus by 125 * Time.deltaTime * 5 per step; inside
		// FixedUpdate deltaTime is the fixed step, so at 0.02 s that is 12.5 units, and a menu at
		// x 125 reaches 0 in 10 steps. Several flags can run in the same step.
		if (startMoveanim == true)
		{
			SecondMenu.transform.localPosition -= new Vector3(125,0) * Time.deltaTime* 5;
			MainMenu.transform.localPosition -= new Vector3(125,0) * Time.deltaTime* 5;
			ThirdMenu.transform.localPosition -= new Vector3(125,0) * Time.deltaTime* 5;
			// Movement changes localPosition but the stop test reads anchoredPosition; both shift
			// by the same amount each step, so the test follows the slide.
			if (SecondMenu.GetComponent<RectTransform>().anchoredPosition.x <= 0)
			{
				startMoveanim = false;
			}
		}

		if (thirdMoveanim == true)
		{
			ThirdMenu.transform.localPosition -= new Vector3(125,0) * Time.deltaTime* 5;
			SecondMenu.transform.localPosition -= new Vector3(125,0) * Time.deltaTime* 5;
			if (ThirdMenu.GetComponent<RectTransform>().anchoredPosition.x <= 0)
			{
				thirdMoveanim = false;
			}
		}

		if (thirdbackAnim == true)
		{
			newtransform.transform.localPosition += new Vector3(125, 0) * Time.deltaTime * 5;
			SecondMenu.transform.localPosition += new Vector3(125, 0) * Time.deltaTime * 5;
			// The back slides end once the tracked transform reaches x 125 or more, overshooting
			// by up to one step, then hide the third-level containers.
			if (newtransform.GetComponent<RectTransform>().anchoredPosition.x >= 125)
			{
				thirdbackAnim = false;
				for (int i = 0; i <= AllThirdContainers.Length - 1; i++)
				{
					AllThirdContainers[i].SetActive(false);
				}
			}
		}

		if (startbackAnim == true)
		{
			newtransform.transform.localPosition += new Vector3(125, 0) * Time.deltaTime* 5;
			MainMenu.transform.localPosition += new Vector3(125, 0) * Time.deltaTime* 5;
			ThirdMenu.transform.localPosition += new Vector3(125, 0) * Time.deltaTime * 5;
			// Ending this slide hides the main containers and also closes every bottom bar.
			if (newtransform.GetComponent<RectTransform>().anchoredPosition.x >= 125)
			{
				startbackAnim = false;
				for (int i = 0; i <= AllContainers.Length - 1; i++)
				{
					AllContainers[i].SetActive(false);
				}
				ShutDownBottomPanels();
			}
		}
	}

	/// <summary>
	/// Reopens the info panel: closes the message box when the check passes, toggles the panel off
	/// and on, clears the animator's close flag and cancels any pending CloseInfo.
	/// </summary>
	public void RefreshInfoPanel()
	{
		if (Message.instance.MessageBox.gameObject == isActiveAndEnabled)
		{
			Message.instance.CloseMessageBox();
		}
		InfoPanel.SetActive(false);
		InfoPanel.SetActive(true);
		// Clears the close flag and the pending close set by CloseInformationPanel so the panel
		// stays open.
		InfoPanel.GetComponent<Animator>().SetBool("IsClose", false);
		CancelInvoke("CloseInfo");
	}

	//-----------------------------------OPEN MESSAGE BOX--------------------------------

	public void SoundMessage()
	{
		Message.instance.CloseMessageBox();

		// The wording depends only on whether SoundPP exists; both questions use
		// MessageboxCase.Sound.
		if (PlayerPrefs.HasKey("SoundPP"))
		{
			Message.instance.ShowResultMessage("Do you want to UnMute Sound?", MessageboxCase.Sound);
		}
		else
		{
			Message.instance.ShowResultMessage("Do you want to Mute Sound?", MessageboxCase.Sound);
		}
	}

	public void MusicMessage()
	{
		Message.instance.CloseMessageBox();

		// The wording depends only on whether MusicPP exists; both questions use
		// MessageboxCase.Music.
		if (PlayerPrefs.HasKey("MusicPP"))
		{
			Message.instance.ShowResultMessage("Do you want to UnMute Music?", MessageboxCase.Music);
		}
		else
		{
			Message.instance.ShowResultMessage("Do you want to Mute Music?", MessageboxCase.Music);
		}
	}

	public void ControllerMessage()
	{
		Message.instance.ShowResultMessage("Is Joystick?", MessageboxCase.Tilt);
	}

	public void ChangeMenuText(string Text)
	{
		MenuName.text = Text;
	}

}
