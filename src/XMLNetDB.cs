using System.Collections.Generic;
using System.Linq;
using Evvirio;
using UnityEngine;

/// <summary>
/// The online board's cards (the same data as the offline board's) and who owns which land.
/// </summary>
public class XMLNetDB : MonoBehaviour
{
    /// <summary>
    /// The price of the card landed on last.
    /// </summary>
    public static int landamount;

    public AudioSource startEff;

    /// <summary>
    /// Card index to the seat that owns the land.
    /// </summary>
    Dictionary<int, int> owners = new Dictionary<int, int>();

    int card;
    SendingProcess spcall;

    void Start()
    {
        spcall = GameObject.Find("controllNet").GetComponent<SendingProcess>();
    }

    /// <summary>
    /// Land with a price that nobody owns, landed on by the local seat's token, goes to auction;
    /// any other landing lets the next roll happen.
    /// </summary>
    public void gettheCard(int index)
    {
        card = index;
        landamount = XMLDatabase.Price(index);
        if (landamount > 0 && !owners.ContainsKey(index) && DiceRolling.rolledseat == StartGame.playerid)
        {
            BidProcess.AcutionOpen();
            spcall.AuctionStartSend();
        }
        else
        {
            DiceRolling.rollnow = true;
        }
    }

    /// <summary>
    /// The local seat won the auction: it pays and owns the land, and the others are told.
    /// </summary>
    public void BitBuyLandByUser(int amount)
    {
        Bought(StartGame.playerid, amount);
        spcall.BoughtSend(amount);
    }

    /// <summary>
    /// Another seat won: byte 1 its seat, from 2 on the amount's digits.
    /// </summary>
    public void BoughtReceived(byte[] data)
    {
        Bought(data[1], int.Parse(string.Concat(data.Skip(2))));
        BidProcess.AuctionFalse();
    }

    void Bought(int seat, int amount)
    {
        switch (seat)
        {
            case 0:
                TotalAmountProperty.p1amount -= amount;
                break;
            case 1:
                TotalAmountProperty.p2amount -= amount;
                break;
            case 2:
                TotalAmountProperty.p3amount -= amount;
                break;
            case 3:
                TotalAmountProperty.p4amount -= amount;
                break;
        }
        owners[card] = seat;
        TotalAmountProperty.alluseramount_update();
        DiceRolling.rollnow = true;
    }

    public void callmeStartEff()
    {
        startEff.Play();
    }
}
