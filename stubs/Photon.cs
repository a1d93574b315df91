// Stand-in for the Photon cloud as PUN 1 presents it (PhotonNetwork, PhotonPlayer, Room, RoomOptions,
// TypedLobby, RaiseEventOptions). A game's server is not rebuilt: one local client, rooms kept in
// memory, and what the local client raises reaches the other players of its room. So that an online
// race can run without a second phone, the host brings a remote player in (AddRemotePlayer), raises
// events on its behalf (RaiseEventAs) and reads what the local client sent it (PhotonPlayer.Received).
// Callbacks (OnConnectedToMaster, OnJoinedRoom, ...) reach every active behaviour by name, as PUN 1's do.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PhotonPlayer
{
    public int ID { get; internal set; }
    public string NickName { get; set; }
    public bool IsLocal { get; internal set; }

    /// <summary>What the local client sent this player: event code and content, in order.</summary>
    public readonly List<KeyValuePair<byte, object>> Received = new List<KeyValuePair<byte, object>>();
}

public class RoomOptions
{
    public byte MaxPlayers { get; set; }
}

public class TypedLobby
{
}

public class RaiseEventOptions
{
}

public class Room
{
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();

    public byte MaxPlayers { get; internal set; }

    public int PlayerCount
    {
        get { return players.Count; }
    }
}

public static class PhotonNetwork
{
    public delegate void EventCallback(byte eventCode, object content, int senderId);

    private static readonly List<Room> rooms = new List<Room>();
    private static int lastId;

    public static EventCallback OnEventCall;

    public static bool connected { get; private set; }
    public static Room room { get; private set; }
    public static string playerName { get; set; } = "";
    public static PhotonPlayer player { get; private set; } = NewPlayer("", true);

    public static bool inRoom
    {
        get { return room != null; }
    }

    public static PhotonPlayer[] otherPlayers
    {
        get { return room == null ? new PhotonPlayer[0] : room.players.Where(p => !p.IsLocal).ToArray(); }
    }

    /// <summary>Forgets every room, the connection and the event listeners.</summary>
    public static void Reset()
    {
        rooms.Clear();
        room = null;
        connected = false;
        OnEventCall = null;
        player = NewPlayer("", true);
    }

    public static bool ConnectUsingSettings(string gameVersion)
    {
        connected = true;
        Host.Broadcast("OnConnectedToMaster");
        return true;
    }

    public static void Disconnect()
    {
        if (room != null) LeaveRoom();
        connected = false;
        Host.Broadcast("OnDisconnectedFromPhoton");
    }

    public static bool JoinRandomRoom()
    {
        Room open = rooms.FirstOrDefault(r => r.PlayerCount < r.MaxPlayers);
        if (!connected || open == null)
        {
            Host.Broadcast("OnPhotonRandomJoinFailed", (object)new object[] { (short)32760, "No match found" });
            return false;
        }
        Enter(open);
        return true;
    }

    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (!connected) return false;
        Room created = new Room { MaxPlayers = roomOptions == null || roomOptions.MaxPlayers == 0 ? byte.MaxValue : roomOptions.MaxPlayers };
        rooms.Add(created);
        Enter(created);
        return true;
    }

    public static bool LeaveRoom()
    {
        if (room == null) return false;
        room.players.Remove(player);
        if (room.PlayerCount == 0 || room.players.All(p => !p.IsLocal)) rooms.Remove(room);
        room = null;
        Host.Broadcast("OnLeftRoom");
        return true;
    }

    /// <summary>Sends to the other players of the room.</summary>
    public static bool RaiseEvent(byte eventCode, object eventContent, bool sendReliable, RaiseEventOptions options)
    {
        if (room == null) return false;
        foreach (PhotonPlayer other in otherPlayers) other.Received.Add(new KeyValuePair<byte, object>(eventCode, eventContent));
        return true;
    }

    /// <summary>
    /// The other phone: a remote player joins the local client's room when it has space, or else opens
    /// a room of two that the local client's JoinRandomRoom will find.
    /// </summary>
    public static PhotonPlayer AddRemotePlayer(string nickName)
    {
        PhotonPlayer remote = NewPlayer(nickName, false);
        if (room != null && room.PlayerCount < room.MaxPlayers)
        {
            room.players.Add(remote);
            Host.Broadcast("OnPhotonPlayerConnected", remote);
        }
        else
        {
            Room waiting = new Room { MaxPlayers = 2 };
            waiting.players.Add(remote);
            rooms.Add(waiting);
        }
        return remote;
    }

    /// <summary>The other phone raises an event: it reaches the local client when both are in one room.</summary>
    public static void RaiseEventAs(PhotonPlayer sender, byte eventCode, object eventContent)
    {
        if (room != null && room.players.Contains(sender) && OnEventCall != null) OnEventCall(eventCode, eventContent, sender.ID);
    }

    private static void Enter(Room target)
    {
        player.NickName = playerName;
        target.players.Add(player);
        room = target;
        Host.Broadcast("OnJoinedRoom");
    }

    private static PhotonPlayer NewPlayer(string nickName, bool local)
    {
        return new PhotonPlayer { ID = ++lastId, NickName = nickName, IsLocal = local };
    }
}
