using System.Collections.Generic;
using Multiplayer;
using UnityEngine;

/// <summary>
/// The online board's seats, taken from the room, and the room's listener: each message is handed
/// on by its kind.
/// </summary>
public class StartGame : MonoBehaviour, RoomListener
{
    /// <summary>
    /// The local seat.
    /// </summary>
    public static int playerid;

    public static Dictionary<int, string> ParticipantAll = new Dictionary<int, string>();

    public string[] playersnames;

    XMLNetDB xmlcall;

    void Start()
    {
        playerid = Room.localSeat;
        playersnames = Room.names.ToArray();
        ParticipantAll.Clear();
        for (int i = 0; i < playersnames.Length; i++)
        {
            ParticipantAll.Add(i, playersnames[i]);
        }
        xmlcall = GameObject.Find("Main Camera").GetComponent<XMLNetDB>();
        Room.listener = this;
    }

    public void OnRealTimeMessageReceived(byte[] data)
    {
        switch (data[0])
        {
            case SendingProcess.RollMsg:
                DiceRolling.RollReceived(data);
                break;
            case SendingProcess.AuctionStartMsg:
                BidProcess.AcutionStart(data);
                break;
            case SendingProcess.BidMsg:
                BidProcess.otherBidvalueReceived(data);
                break;
            case SendingProcess.BoughtMsg:
                xmlcall.BoughtReceived(data);
                break;
        }
    }
}
