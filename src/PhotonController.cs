using System.Linq;
using UnityEngine;

/// <summary>
/// Runs an online race over Photon: finds a room of two, swaps names and trucks, starts the scene and
/// the countdown once both sides are ready, and passes throttles and finish times between them.
/// </summary>
public class PhotonController : MonoBehaviour
{
    /// <summary>
    /// Event codes of the messages the two sides exchange.
    /// </summary>
    public const byte NameAndTruckEvent = 1;
    public const byte LoadedEvent = 2;
    public const byte ReadyEvent = 3;
    public const byte ThrottleEvent = 4;
    public const byte TimeEvent = 5;

    /// <summary>
    /// Seconds between the player's finish and the result screen, so the opponent's time can arrive.
    /// </summary>
    public const float ResultDelay = 2f;

    public string OpponentName;
    public TruckInventory OpponentTruck;
    public float OpponentSpeedValue;
    public float OpponentDrivingTime;

    bool loaded, opponentLoaded, ready, opponentReady;

    void Awake()
    {
        PhotonNetwork.OnEventCall += OnEvent;
    }

    void OnDestroy()
    {
        PhotonNetwork.OnEventCall -= OnEvent;
    }

    public void Connect()
    {
        PhotonNetwork.playerName = PlayerPrefs.GetString("OnlinePlayerNAme");
        if (PhotonNetwork.connected)
        {
            PhotonNetwork.JoinRandomRoom();
        }
        else
        {
            PhotonNetwork.ConnectUsingSettings("1");
        }
    }

    void OnConnectedToMaster()
    {
        PhotonNetwork.JoinRandomRoom();
    }

    void OnPhotonRandomJoinFailed(object[] codeAndMsg)
    {
        RoomOptions options = new RoomOptions();
        options.MaxPlayers = 2;
        PhotonNetwork.CreateRoom(null, options, null);
    }

    void OnJoinedRoom()
    {
        if (PhotonNetwork.room.PlayerCount == 2)
        {
            SendNameAndTruck();
        }
    }

    void OnPhotonPlayerConnected(PhotonPlayer other)
    {
        SendNameAndTruck();
    }

    void SendNameAndTruck()
    {
        TruckInventory truck = MonoSingleton<DataController>.Instance.Get_Data().FirstOrDefault(t => t._isselected);
        PhotonNetwork.RaiseEvent(NameAndTruckEvent, new object[] { PhotonNetwork.playerName, JsonUtility.ToJson(truck) }, true, null);
    }

    void OnEvent(byte eventCode, object content, int senderId)
    {
        switch (eventCode)
        {
            case NameAndTruckEvent:
                object[] data = (object[])content;
                OpponentName = (string)data[0];
                OpponentTruck = JsonUtility.FromJson<TruckInventory>((string)data[1]);
                MonoSingleton<LoadingBar>.Instance.LoadLevelMultiplayer();
                break;
            case LoadedEvent:
                opponentLoaded = true;
                StartWhenBothLoaded();
                break;
            case ReadyEvent:
                opponentReady = true;
                CountDownWhenBothReady();
                break;
            case ThrottleEvent:
                OpponentSpeedValue = (float)content;
                break;
            case TimeEvent:
                OpponentDrivingTime = (float)content;
                break;
        }
    }

    /// <summary>
    /// Called by the loading bar once the race scene is ready to activate.
    /// </summary>
    public void SceneIsLoaded()
    {
        loaded = true;
        PhotonNetwork.RaiseEvent(LoadedEvent, null, true, null);
        StartWhenBothLoaded();
    }

    void StartWhenBothLoaded()
    {
        if (loaded && opponentLoaded)
        {
            loaded = opponentLoaded = false;
            MonoSingleton<LoadingBar>.Instance.StartScene();
        }
    }

    /// <summary>
    /// Called by the race once its trucks are placed.
    /// </summary>
    public void ReadyToPlay()
    {
        ready = true;
        PhotonNetwork.RaiseEvent(ReadyEvent, null, true, null);
        CountDownWhenBothReady();
    }

    void CountDownWhenBothReady()
    {
        if (ready && opponentReady)
        {
            ready = opponentReady = false;
            MonoSingleton<GamePlayController>.Instance.BeginCountDown();
        }
    }

    void Update()
    {
        if (!PhotonNetwork.inRoom)
        {
            return;
        }
        GamePlayController race = MonoSingleton<GamePlayController>.Instance;
        if (race != null && race.CanDrive)
        {
            PhotonNetwork.RaiseEvent(ThrottleEvent, race.VehicleRoot.GetComponent<CarController>().inputs.sliderSpeed.value, false, null);
        }
    }

    /// <summary>
    /// Sends the player's finish time to the opponent when online, then ends the race, which opens the
    /// result screen.
    /// </summary>
    public void SendMyTime(float time)
    {
        if (PhotonNetwork.inRoom)
        {
            PhotonNetwork.RaiseEvent(TimeEvent, time, true, null);
        }
        MonoSingleton<GamePlayController>.Instance.InvokeGameOver(ResultDelay);
    }

    /// <summary>
    /// Leaves the room and forgets the opponent. Harmless when not connected.
    /// </summary>
    public void EndGame()
    {
        if (PhotonNetwork.inRoom)
        {
            PhotonNetwork.LeaveRoom();
        }
        if (PhotonNetwork.connected)
        {
            PhotonNetwork.Disconnect();
        }
        OpponentName = "";
        OpponentTruck = null;
        OpponentSpeedValue = 0f;
        OpponentDrivingTime = 0f;
        loaded = opponentLoaded = ready = opponentReady = false;
    }
}
