/*
 * Runs the auction panel for a four-seat property sale, keeping the turn, slider limits, bid
 * labels and seat highlights in step with bid packets. Start caches an instance reference from the
 * "STmanager" object, and the static entry points use it to reach inspector fields, so Start must
 * run before any auction call. AcutionStart or AcutionOpen opens the panel and marks each
 * participant live. otherBidvalueReceived then applies each incoming packet, and Biditsend or
 * folditsend send the local player's move and pass the turn on through whoaretheyinBid. Liveness
 * is kept twice: as StatusManager flags "p0live" to "p3live", and as p1..p4, which go out with
 * each send.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BidProcess : MonoBehaviour
{
    public Slider myamount;
    public Text propertyvalue;
    /// <summary>
    /// Slider value cut to an int at the moment of sending; it is also the purchase price when the
    /// auction ends on this player's move.
    /// </summary>
    public static int bidamount;
    public Text[] mytextvalue;
    public static SendingProcess spcall;

    public static StartGame sgcall;
    public static GameObject AcutionPanel;

    /// <summary>
    /// True while it is the local player's turn; Biditsend and folditsend do nothing while it is
    /// false, and DisableEnableBtn dims both buttons to match.
    /// </summary>
    public static bool bitBtn;
    /// <summary>
    /// Set false once the local player folds, after which incoming bids no longer move the slider
    /// limits or update the bid labels.
    /// </summary>
    public static bool FoldBtn;

    public static XMLNetDB xmlbuy;
    
    private static BidProcess Bid;

    public static GameObject turnplayer, Logmsg;

    /// <summary>
    /// False when the player's money does not exceed the standing bid; it blocks only Biditsend, so
    /// folding is still possible.
    /// </summary>
    public static bool eligbleforbit = true;

   /// <summary>
   /// Flags for seats 0..3 in order, so p1 is seat 0: 1 while the seat is still in, 0 once Deathwho
   /// clears it. They are set from each incoming packet and sent out with each bid or fold.
   /// </summary>
   public static int p1=0,p2=0,p3=0,p4=0;

    public Image bidbtnGO, foldGO;

    public Image PHO0, PHO1, PHO2, PHO3;
    public Text p0doltxt, p1doltxt, p2doltxt, p3doltxt;

    /// <summary>
    /// Highest standing bid, rebuilt from each packet and reset to 0 when an auction opens.
    /// </summary>
    public static int result;
  

    void Start()
    {
        // Static methods reach the inspector fields through this instance, so they fail if called
        // before Start has run.
        Bid = GameObject.Find("STmanager").GetComponent<BidProcess>();

        spcall = GameObject.Find("controllNet").GetComponent<SendingProcess>();

        xmlbuy = GameObject.Find("Main Camera").GetComponent<XMLNetDB>();

        sgcall = GameObject.Find("Canvas").GetComponent<StartGame>();
              

        AcutionPanel = GameObject.Find("Bidpanel");

        turnplayer = GameObject.Find("whoturn");

        Logmsg = GameObject.Find("conmsg");

        eligbleforbit = true;

        // The panel is looked up while it is still active, because GameObject.Find does not return
        // inactive objects, and it is hidden only afterwards.
        AcutionPanel.SetActive(false);
    }

    
    void Update()
    {
        
    }

    public static void AcutionStart(byte[] AcData)      //property is not sold out
    {
        result = 0;

        Bid.propertyvalue.text = "" + XMLNetDB.landamount;

        // AcData[1] is the seat whose turn it is, and AcData[2] says whether the local player may
        // act now.
        int opendata = AcData[2];

        int playerid = AcData[1];

        AcutionPanel.SetActive(true);

        WhohaveBit(playerid);

        Bid.myamount.minValue = 1;
        Bid.myamount.value = 1;
        FoldBtn = true;
        eligbleforbit = true;
        // The slider runs from 1 up to the local player's money, so a bid above the player's funds
        // cannot be chosen.
        Bid.myamount.maxValue = TotalAmountProperty.GetThemyamount();
        Bid.BidamountSettxt();

        if (opendata == 0)     //0 is other player can open  property auction
        {
            bitBtn = false;
            Bid.DisableEnableBtn();
               
        }
        else
        {
            bitBtn = true;
            Bid.DisableEnableBtn();

        }

        
        // All four seats are cleared first because whotheylive only sets the seats present in
        // ParticipantAll, so absent seats stay out.
        StatusManager.SetBool("p0live", false);
        StatusManager.SetBool("p1live", false);
        StatusManager.SetBool("p2live", false);
        StatusManager.SetBool("p3live", false);
        whotheylive();
        
    }

    public static void AcutionOpen()              //property is already sold out.
    {
        result = 0;

        Bid.propertyvalue.text = "" + XMLNetDB.landamount;

        AcutionPanel.SetActive(true);

        // Unlike AcutionStart, the local player opens with the turn.
        WhohaveBit(StartGame.playerid);

        Bid.myamount.minValue = 1;
        Bid.myamount.value = 1;
        Bid.myamount.maxValue = TotalAmountProperty.GetThemyamount();
      
        bitBtn = true;

        FoldBtn = true;

        eligbleforbit = true;

        Bid.DisableEnableBtn();

        Bid.BidamountSettxt();

        StatusManager.SetBool("p0live", false);
        StatusManager.SetBool("p1live", false);
        StatusManager.SetBool("p2live", false);
        StatusManager.SetBool("p3live", false);

        // Makes the first otherBidvalueReceived call run whotheylive again, which then clears this
        // flag.
        StatusManager.SetBool("oneexe", true);

        whotheylive();

    }

    public void BidamountSettxt()
    {
        // Resets all four seat labels to the opening bid of $1; mytextvalue needs at least four
        // entries.
        mytextvalue[0].text = "$" +1;
        mytextvalue[1].text = "$" + 1;
        mytextvalue[2].text = "$" + 1;
        mytextvalue[3].text = "$" + 1;
    }

    public static void WhohaveBit(int pid)
    {
       // pid indexes playersnames directly, so it must be a valid seat number.
       turnplayer.GetComponent<Text>().text = sgcall.playersnames[pid];

    }

    public void DisableEnableBtn()
    {
        // Only the colors change here; the actual turn gate is the bitBtn check in Biditsend and
        // folditsend.
        if (bitBtn)
        {
            bidbtnGO.color = new Color32(255, 255, 255, 255);
            foldGO.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            bidbtnGO.color = new Color32(255, 255, 255, 85);
            foldGO.color = new Color32(255, 255, 255, 85);
        }
    }

    public void sliderchange()
    {
       // Shows the slider value in the local seat's label, without the "$" prefix that the other
       // labels use.
       mytextvalue[StartGame.playerid].text = "" + myamount.value;

    }

    public static void otherBidvalueReceived(byte[] data)
    {

        // Packet layout: [1] next seat, [3] fold flag, [4] seat that sent, [5..8] live flags of
        // seats 0..3, [9..] bid digits.
        p1 = data[5];
        p2 = data[6];
        p3 = data[7];
        p4 = data[8];

        string bidresult = string.Empty;

        if(StatusManager.GetBool("oneexe"))
        {
            whotheylive();
            StatusManager.SetBool("oneexe", false);
        }

        int playerid;

        int count = 0;

        // Each byte from index 9 onward is appended as its decimal value, so bytes 1, 2, 5 give
        // "125" and result becomes 125. If parsing fails, TryParse leaves result at 0.
        foreach (int val in data)
        {
            if (count >= 9)
            {
                bidresult += "" + val;
            }
            count++;
        }

        int.TryParse(bidresult, out result);

        playerid = data[1];
        int oldplayerid = data[4];

        if (FoldBtn)
        {
                // The next bid must beat the standing one by at least 1: a result of 40 puts the
                // slider minimum at 41.
                Bid.myamount.minValue = result +1;
                Bid.myamount.maxValue = TotalAmountProperty.GetThemyamount();

                Bid.mytextvalue[oldplayerid].text = "$" + result;
        }

        WhohaveBit(playerid);

        // Both buttons light up only when the local player is the next seat.
        if (StartGame.playerid == playerid)
        {
            bitBtn = true;
            Bid.DisableEnableBtn();

        }
        else
        {
            bitBtn = false;
            Bid.DisableEnableBtn();
        }


        // If the player cannot top the current bid by 1, bidding is greyed out and fold stays lit.
        if (TotalAmountProperty.GetThemyamount() > result)
        {
            eligbleforbit = true;
        }
        else
        {
            eligbleforbit = false;
            // This runs after DisableEnableBtn and overrides its colors; with money 40 against a
            // standing bid of 40, the bid button is dimmed.
            Bid.bidbtnGO.color = new Color32(255, 255, 255, 85);
            Bid.foldGO.color = new Color32(255, 255, 255, 255);
        }


        int fold = data[3];

        // A fold packet marks the seat that sent it as out, not the next seat.
        if (fold == 1)
        {
            otherFoldReceived(oldplayerid);
        }
 
    }

    //called first time when auction start.
    public static void checkliveornot(int pl1,int pl2,int pl3,int pl4)
    {
        // Each argument is 1 for a seat that is still in; any other value marks the seat out and
        // dims it.
        if (pl1 == 1)          //players are still in live
        {         
            StatusManager.SetBool("p0live", true);
            Bid.ImageopenAmount(0);

        }
        else
        {
            StatusManager.SetBool("p0live", false);
            Bid.ImageHideAmount(0);
        }

        if (pl2 == 1)
        {
            StatusManager.SetBool("p1live", true);
            Bid.ImageopenAmount(1);
        }
        else
        {
            StatusManager.SetBool("p1live", false);
            Bid.ImageHideAmount(1);

        }
        if (pl3 == 1)
        {
            StatusManager.SetBool("p2live", true);
            Bid.ImageopenAmount(2);

        }
        else
        {
            StatusManager.SetBool("p2live", false);
            Bid.ImageHideAmount(2);

        }

        if (pl4 == 1)
        {
            StatusManager.SetBool("p3live", true);
            Bid.ImageopenAmount(3);

        }
        else
        {
            StatusManager.SetBool("p3live", false);
            Bid.ImageHideAmount(3);

        }
    }

    public static void otherFoldReceived(int id)
    {
        // Ids outside 0..3 change nothing.
        if (id == 0)
        {
            StatusManager.SetBool("p0live", false);
            Bid.ImageHideAmount(0);
        }
        else if(id == 1)
        {
            StatusManager.SetBool("p1live", false);
            Bid.ImageHideAmount(1);
        }
        else if (id == 2)
        {
            StatusManager.SetBool("p2live", false);
            Bid.ImageHideAmount(2);
        }
        else if (id == 3)
        {
            StatusManager.SetBool("p3live", false);
            Bid.ImageHideAmount(3);
        }
    }

    public static int getlivecount()
    {
        // Counts the seats whose StatusManager live flag is set, giving 0 to 4; p1..p4 are not
        // read.
        int val = 0;
        if (StatusManager.GetBool("p0live"))
        {
            val++;
        }
        if (StatusManager.GetBool("p1live"))
        {
            val++;
        }
        if (StatusManager.GetBool("p2live"))
        {
            val++;
        }
        if (StatusManager.GetBool("p3live"))
        {
            val++;
        }
        return val;
    }

    public void Biditsend()
    {
        if (eligbleforbit)
        {
            if (bitBtn)
            {
                bidamount = (int)myamount.value;
                // If another seat is live, the turn passes on; otherwise the panel closes and this
                // player buys at the chosen amount.
                if (getlivecount() > 1)
                {
                    int next = whoaretheyinBid();

                    // The current p1..p4 flags travel with the bid so that receivers can update
                    // seat liveness.
                    spcall.BitAmountSend(bidamount, next,p1,p2,p3,p4);

                    bitBtn = false;
                    WhohaveBit(next);
                    DisableEnableBtn();
                }
                else
                {
                    AuctionFalse();
                    xmlbuy.BitBuyLandByUser(bidamount);
                }
            }
        }
    }

    public void folditsend()
    {
        if (bitBtn)
        {
            bidamount = (int)myamount.value;

            if (getlivecount() > 1)
            {
                int next = whoaretheyinBid();

                // Clears this seat's entry in p1..p4 before sending, so the packet reports the
                // fold; the seat's StatusManager live flag is left as it is.
                Deathwho(StartGame.playerid);

                // Sends one less than the slider value; at the slider minimum of result+1 that is
                // the standing bid, so a result of 40 sends 40.
                spcall.FoldAmountSend(bidamount-1, next, p1, p2, p3, p4);

                // Stops incoming bids from changing this player's slider and labels.
                FoldBtn = false;

                bitBtn = false;
                WhohaveBit(next);
                DisableEnableBtn();
            }
            else
            {
                AuctionFalse();
                xmlbuy.BitBuyLandByUser(bidamount);
            }
        }
    }


    public static void Deathwho(int who)
    {
        // Maps seats 0..3 to p1..p4; other values do nothing.
        switch(who)
        {
            case 0:
                p1 = 0;
                break;
            case 1:
                p2 = 0;
                break;
            case 2:
                p3 = 0;
                break;
            case 3:
                p4 = 0;
                break;
        }

        
    }

    public int whoaretheyinBid()
    {
        // Searches the seats after the local one, wrapping from 3 to 0, for the first live seat.
        // For local seat 2 with seat 3 out and seat 0 live, 3 fails, 4 wraps to 0, and it returns
        // 0. The local seat is reached last, so another live seat is found first. With no live
        // flag at all the loop never ends, so callers check getlivecount() > 1 first.
        int val = StartGame.playerid+1;
        bool searching = true;

        while (searching)
        {
            if (val > 3)
            {
                val = 0;

            }
            switch (val)
            {

                case 0:
                    if (val == 0)
                    {

                        if (StatusManager.GetBool("p0live"))
                        {
                            searching = false;
                        }
                        else
                        {
                            val++;
                        }
                    }

                    break;

                case 1:
                    if (val == 1)
                    {
                        if (StatusManager.GetBool("p1live"))
                        {
                            searching = false;
                        }
                        else
                        {
                            val++;
                        }
                    }

                    break;


                case 2:
                    if (val == 2)
                    {
                        if (StatusManager.GetBool("p2live"))
                        {
                            searching = false;
                        }
                        else
                        {
                            val++;
                        }
                    }
                    break;

                case 3:
                    if (val == 3)
                    {
                        if (StatusManager.GetBool("p3live"))
                        {
                            searching = false;
                        }
                        else
                        {
                            val++;
                        }
                    }
                    break;
            }
        }

        return val;
    }

    public static void whotheylive()
    {
        // Only keys 0..3 count; each one marks its seat live, sets its pN to 1 and lights it.
        foreach (KeyValuePair<int, string> name in StartGame.ParticipantAll)
        {
            switch (name.Key)
            {
                case 0:
                    StatusManager.SetBool("p0live", true);
                    p1 = 1;
                    Bid.ImageopenAmount(0);
                    break;

                case 1:
                    StatusManager.SetBool("p1live", true);
                    p2 = 1;
                    Bid.ImageopenAmount(1);

                    break;

                case 2:
                    StatusManager.SetBool("p2live", true);
                    p3 = 1;
                    Bid.ImageopenAmount(2);
                    break;

                case 3:
                    StatusManager.SetBool("p3live", true);
                    p4 = 1;
                    Bid.ImageopenAmount(3);
                    break;

            }
        }
    }

    //Close True and false
    public static void AuctionFalse()
    {
        // Hides the panel only; the flags and the slider keep their values until the next auction
        // opens.
        AcutionPanel.SetActive(false);
    }

    public void ImageHideAmount(int id)
    {
        switch(id)
        {
            case 0:
                // Alpha 85 of 255 dims the seat; the text keeps its color but fades the same way.
                PHO0.color = new Color32(255, 255, 255, 85);
                p0doltxt.color = new Color32(47, 90, 97, 85);
                break;
            case 1:
                PHO1.color = new Color32(255, 255, 255, 85);
                p1doltxt.color = new Color32(47, 90, 97, 85);

                break;
            case 2:
                PHO2.color = new Color32(255, 255, 255, 85);
                p2doltxt.color = new Color32(47, 90, 97, 85);

                break;
            case 3:
                PHO3.color = new Color32(255, 255, 255, 85);
                p3doltxt.color = new Color32(47, 90, 97, 85);

                break;
        }

    }

    public void ImageopenAmount(int id)
    {
        switch (id)
        {
            case 0:
                // Full alpha restores a seat dimmed by ImageHideAmount.
                PHO0.color = new Color32(255, 255, 255, 255);
                p0doltxt.color = new Color32(47, 90, 97, 255);

                break;
            case 1:
                PHO1.color = new Color32(255, 255, 255, 255);
                p1doltxt.color = new Color32(47, 90, 97, 255);

                break;
            case 2:
                PHO2.color = new Color32(255, 255, 255, 255);
                p2doltxt.color = new Color32(47, 90, 97, 255);

                break;
            case 3:
                PHO3.color = new Color32(255, 255, 255, 255);
                p3doltxt.color = new Color32(47, 90, 97, 255);

                break;
        }

    }

}
