/*
 * Runs one persistent modal message box that other code opens with a text and, for
 * ShowResultMessage, a MessageboxCase that picks which buttons appear. ShowResultMessage stores
 * that case in Case and, for purchase cases, fills the public price fields. ConfirmRequest later
 * acts on whatever Case was last stored. CloseMessageBox plays the close animation and hides the
 * box 0.2 s later through a delayed CloseBox call, which any later show call cancels. Every show
 * method first hides all optional buttons, then enables only its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class Message : MonoBehaviour
{
    private float StopFadeAnim;
    private float StartFadeAnim;
    public Text Msg;
    public GameObject MessageBox;
    public GameObject OkButton;
    public GameObject YesButton;
    public GameObject NoButton;
    public GameObject RaceYes;
    public GameObject IAPButton;
    public GameObject TurboIAPButton;
    public GameObject DBButton;
    public GameObject IAPTrucksButton;
    public Button ShopButton;
    public Button TruckButton;
    public Image Photonlogo;

    [System.NonSerialized] public bool _responseAccepted;

    private bool isClose;
    private bool isAppear;
    private bool _isReward;

    public Image[] fadeimg;
    /// <summary>
    /// Only ShowResultMessage writes this, so after ShowRaceMessage or AppearMessage it still holds
    /// the earlier case and ConfirmRequest acts on that one.
    /// </summary>
    [System.NonSerialized] public MessageboxCase Case;
    private static Message _instance;

    public float usdd;
    public bool gems;
    public int amount;
    public string PointsId;

    /// <summary>
    /// Lazily finds a Message in the scene if Awake has not yet stored one; if none exists the null
    /// is not kept, so the next access searches again.
    /// </summary>
    public static Message instance
    {
        get
        {
            if (_instance != null) return _instance;
            _instance = FindObjectOfType<Message>();
            return _instance;
        }
    }

    private void Awake()
    {
        // Only the first Awake claims the instance and persists across scene loads; a later copy
        // leaves the existing instance in place.
        if (_instance != null) return;
        _instance = this;
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Does not touch ShopButton or TruckButton, which are only clicked through code in CheckCase
    /// and OpenTruck.
    /// </summary>
    private void CloseAllButton()
    {
        YesButton.SetActive(false);
        NoButton.SetActive(false);
        RaceYes.SetActive(false);
        OkButton.SetActive(false);
        TurboIAPButton.SetActive(false);
        IAPButton.SetActive(false);
        DBButton.SetActive(false);
        IAPTrucksButton.SetActive(false);
        Photonlogo.gameObject.SetActive(false);
    }

    public void ShowResultMessage(string _msg, MessageboxCase _case)
    {
        // A close still pending from the last box would hide this one.
        CancelInvoke("CloseBox");
        CloseAllButton();
        // Each show method starts the box at zero scale, while CloseMessageBox sets it back to one
        // before its close animation.
        MessageBox.transform.localScale = new Vector2(0, 0);
        // Cleared on every call, so only the two gem cases leave it true.
        gems = false;
        Msg.text = _msg;
        MessageBox.SetActive(true);
        MessageBox.GetComponent<Animator>().SetBool("IsAppear", true);
        Case = _case;
        // amount, usdd and PointsId are written only by purchase cases, so every other case keeps
        // the last values.
        switch (_case)
        {
            // Music, Sound and Tilt show Yes and No with the popup sound, while ExitGame and the
            // default case show the same buttons silently.
            case MessageboxCase.Music:
                YesButton.SetActive(true);
                NoButton.SetActive(true);
                MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._popUpAppear);
                break;
            case MessageboxCase.Sound:
                YesButton.SetActive(true);
                NoButton.SetActive(true);
                MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._popUpAppear);
                break;
            case MessageboxCase.Tilt:
                YesButton.SetActive(true);
                NoButton.SetActive(true);
                MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._popUpAppear);
                break;
            case MessageboxCase.DailyBonus:
                DBButton.SetActive(true);
                break;
            // Shows no button at all, so this box can only be closed by other code; ConfirmRequest
            // clears the flag set here.
            case MessageboxCase.WatchAds:
                _isReward = true;
                break;
            case MessageboxCase.ExitGame:
                YesButton.SetActive(true);
                NoButton.SetActive(true);
                break;

            case MessageboxCase.IAPTurbo:
                TurboIAPButton.SetActive(true);
                NoButton.SetActive(true);
                // The turbo and truck cases set only usdd, so amount and PointsId keep the values
                // of the last point or gem case.
                usdd = 0.99f;
                Debug.Log("TurboBought");
                break;

            case MessageboxCase.IAP3Trucks:
                IAPTrucksButton.SetActive(true);
                NoButton.SetActive(true);
                usdd = 4.99f;
                break;

            // For example, IAP6800 leaves amount 6800, usdd 1.99, gems false and its own PointsId
            // for the purchase button to use.
            case MessageboxCase.IAP3100:
                IAPButton.SetActive(true);
                NoButton.SetActive(true);
                amount = 3100;
                usdd = 0.99f;
                PointsId = "points3100ddrp";
                Debug.Log("3100  Iap Initialized");
                break;

            case MessageboxCase.IAP6800:
                IAPButton.SetActive(true);
                NoButton.SetActive(true);
                amount = 6800;
                usdd = 1.99f;
                PointsId = "points6800ddrp";
                Debug.Log("6800  Iap Initialized");
                break;

            case MessageboxCase.IAP16300:
                IAPButton.SetActive(true);
                NoButton.SetActive(true);
                amount = 16300;
                usdd = 4.99f;
                PointsId = "points16300ddrp";
                Debug.Log("16300  Iap Initialized");
                break;

            case MessageboxCase.IAP34500:
                IAPButton.SetActive(true);
                NoButton.SetActive(true);
                amount = 34500;
                usdd = 9.99f;
                PointsId = "points34500ddrp";
                Debug.Log("34500  Iap Initialized");
                break;

            case MessageboxCase.IAP85000:
                IAPButton.SetActive(true);
                NoButton.SetActive(true);
                amount = 85000;
                usdd = 19.99f;
                PointsId = "points85000ddrp";
                Debug.Log("85000  Iap Initialized");
                break;

            // Same as the point cases except that gems is set, marking amount as a gem count.
            case MessageboxCase.IAP25Gems:
                gems = true;
                IAPButton.SetActive(true);
                NoButton.SetActive(true);
                amount = 25;
                usdd = 1.99f;
                PointsId = "ddrp25gems";
                break;
            case MessageboxCase.IAP150Gems:
                gems = true;
                IAPButton.SetActive(true);
                NoButton.SetActive(true);
                amount = 150;
                usdd = 4.99f;
                PointsId = "ddrp150gems";
                break;

            default:
                YesButton.SetActive(true);
                NoButton.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Leaves Case unchanged; coins appear in the text only offline, while online the text and the
    /// logo are fixed.
    /// </summary>
    public void ShowRaceMessage(int coins, int goalScore, string type)
    {
        CancelInvoke("CloseBox");
        CloseAllButton();
        MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._popUpAppear);
        if (MonoSingleton<GameManager>.Instance.isOnline)
        {
            Msg.text = "The entry fee for this race is 2 Gems \n Are you sure you want to enter?";
            Photonlogo.gameObject.SetActive(true);
        }
        else
        {
            Msg.text = "The entry fee for  this race is " + coins + " Coins \n Are you sure you want to enter?";
        }

        MessageBox.transform.localScale = new Vector2(0, 0);
        RaceYes.SetActive(true);
        MessageBox.SetActive(true);
        // IsClose is cleared 0.1 s after activation rather than at once as in AppearMessage;
        // CancelInvoke("CloseBox") does not cancel this call.
        Invoke("AnimationCloseAndAppear", 0.1f);
    }

    public void AnimationCloseAndAppear()
    {
        MessageBox.GetComponent<Animator>().SetBool("IsClose", false);
    }

    public void AppearMessage(string _msg)
    {
        CancelInvoke("CloseBox");
        CloseAllButton();
        MonoSingleton<SoundManager>.Instance.PlaySoundFx(MonoSingleton<SoundManager>.Instance._popUpAppear);
        Msg.text = _msg;
        MessageBox.transform.localScale = new Vector2(0, 0);
        OkButton.SetActive(true);
        MessageBox.SetActive(true);
        MessageBox.GetComponent<Animator>().SetBool("IsClose", false);
    }

    /// <summary>
    /// Does nothing if the box is already hidden; otherwise a show call within the next 0.2 s
    /// cancels the pending CloseBox and keeps the box open.
    /// </summary>
    public void CloseMessageBox()
    {
        if (!MessageBox.activeInHierarchy) return;
        CloseAllButton();
        MessageBox.transform.localScale = new Vector2(1, 1);
        MessageBox.GetComponent<Animator>().SetBool("IsClose", true);
        Invoke("CloseBox", 0.2f);
    }

    /// <summary>
    /// Acts on the Case stored by the last ShowResultMessage and clears _isReward.
    /// </summary>
    public void ConfirmRequest()
    {
        _isReward = false;
        CheckCase(Case);
    }

    private void CheckCase(MessageboxCase @case)
    {
        switch (@case)
        {
            // Opens the shop by firing its click handlers directly, then fires the truck button
            // 0.3 s later through OpenTruck.
            case MessageboxCase.FirstBuyTruck:
                ShopButton.GetComponent<Button>().onClick.Invoke();
                Invoke("OpenTruck", 0.3f);
                break;

            case MessageboxCase.Music:
                // Confirming the Music box calls MuteMusic.
                MonoSingleton<SoundManager>.Instance.MuteMusic();
                Debug.Log("MusicOn");
                break;

            case MessageboxCase.Sound:
                // Confirming the Sound box calls MuteSound.
                MonoSingleton<SoundManager>.Instance.MuteSound();
                Debug.Log("SoundOn");
                break;

            // Tilt only logs; purchase and DailyBonus cases match no branch here, so confirming
            // them does nothing in this method.
            case MessageboxCase.Tilt:
                Debug.Log("Tilt");
                break;

            case MessageboxCase.WatchAds:
                break;
            case MessageboxCase.ExitGame:
                // Application.Quit has no effect when run inside the Unity editor.
                Application.Quit();
                break;
        }
    }

    private void Update()
    {
    }

    private void CloseBox()
    {
        // Called only by name through Invoke and cancelled by name through CancelInvoke, so
        // renaming it breaks those string calls.
        MessageBox.SetActive(false);
    }

    private void OpenTruck()
    {
        // Called by name from CheckCase through Invoke, so its name must match that string.
        TruckButton.GetComponent<Button>().onClick.Invoke();
    }
}
