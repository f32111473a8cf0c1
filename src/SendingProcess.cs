using System.Collections.Generic;
using System.Linq;
using Multiplayer;
using UnityEngine;

/// <summary>
/// Sends the online board's messages to the room; byte 0 is the message's kind.
/// </summary>
public class SendingProcess : MonoBehaviour
{
    public const byte RollMsg = 1, AuctionStartMsg = 2, BidMsg = 3, BoughtMsg = 4;

    /// <summary>
    /// Byte 1 the local seat, byte 2 the roll.
    /// </summary>
    public void RollSend(int numbermove)
    {
        Room.SendToAll(new byte[] { RollMsg, (byte)StartGame.playerid, (byte)numbermove });
    }

    /// <summary>
    /// Byte 1 the opener's seat, byte 2 = 0: the others may not bid first.
    /// </summary>
    public void AuctionStartSend()
    {
        Room.SendToAll(new byte[] { AuctionStartMsg, (byte)StartGame.playerid, 0 });
    }

    public void BitAmountSend(int amount, int next, int p1, int p2, int p3, int p4)
    {
        BidSend(amount, next, 0, p1, p2, p3, p4);
    }

    public void FoldAmountSend(int amount, int next, int p1, int p2, int p3, int p4)
    {
        BidSend(amount, next, 1, p1, p2, p3, p4);
    }

    /// <summary>
    /// As BidProcess.otherBidvalueReceived reads it: 1 the next bidder, 2 the amount as a byte,
    /// 3 the fold flag, 4 the local seat, 5..8 the live flags, from 9 on one decimal digit of the
    /// amount a byte.
    /// </summary>
    void BidSend(int amount, int next, int fold, int p1, int p2, int p3, int p4)
    {
        List<byte> data = new List<byte> { BidMsg, (byte)next, (byte)amount, (byte)fold, (byte)StartGame.playerid, (byte)p1, (byte)p2, (byte)p3, (byte)p4 };
        data.AddRange(Digits(amount));
        Room.SendToAll(data.ToArray());
    }

    /// <summary>
    /// Byte 1 the buyer's seat, from 2 on one decimal digit of the amount a byte.
    /// </summary>
    public void BoughtSend(int amount)
    {
        List<byte> data = new List<byte> { BoughtMsg, (byte)StartGame.playerid };
        data.AddRange(Digits(amount));
        Room.SendToAll(data.ToArray());
    }

    static IEnumerable<byte> Digits(int amount)
    {
        return amount.ToString().Select(c => (byte)(c - '0'));
    }
}
