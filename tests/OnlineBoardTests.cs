/*
 * Drives an online multiplayer board game through host commands in xUnit tests. Each test starts a
 * game with a local seat and three names, fixes the dice, clicks buttons and injects received
 * network messages. It then checks screen text, slider ranges, button alpha and the last message
 * sent. Covered cases are token movement with the start payment, a full auction run by the local
 * player, other seats watching an auction, a bid the local cash cannot top, and folding.
 */
using System.Linq;
using Multiplayer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OnlineBoardTests
{
    static string Receive(string message)
    {
        // The host's reply to the "receive" command is returned, so callers can search it for
        // screen fields such as "whoturn: Bob".
        return Host.Execute("receive " + message);
    }

    static string Sent()
    {
        // Joins the tokens of the newest Room.sent entry with spaces so they can be compared with
        // one expected string; Last throws when nothing was sent, so the cash-limit test uses
        // Assert.Empty instead.
        return string.Join(" ", Room.sent.Last());
    }

    static byte Alpha(string image)
    {
        // The tests treat 255 as an active button or portrait and 85 as a dimmed one.
        return Game.Get<Image>(image).color.a;
    }

    /// <summary>
    /// Seat 0 (Ann) rolls a 3 and lands on Pine Street, price 800: the auction opens.
    /// </summary>
    static void OpenAuction()
    {
        // Seat "0" makes Ann the local player, and the die is fixed before the click so the
        // landing square is always the same.
        Game.Start("online", "0", "Ann", "Bob", "Cid");
        Game.Dice(3);
        Host.Execute("click Dice DiceRoll");
        // Waiting on the panel rather than a fixed time covers the token walking square by square.
        Game.RunUntil(() => Game.Active("Bidpanel"));
    }

    [Fact]
    public void Rolls_walk_the_rollers_token_and_passing_start_pays_that_seat()
    {
        Assert.DoesNotContain("Bidpanel", Game.Start("online", "0", "Ann", "Bob", "Cid"));
        Assert.False(Game.Active("Bidpanel"));
        Assert.Equal(new[] { "Ann", "Bob", "Cid" }, Game.Get<StartGame>("Canvas").playersnames);
        Game.Dice(1);
        Waypoint start = Game.Get<Mover1>("p1").wayPoints[0];
        // The final check waits 2 seconds and expects p2 within 0.1 units of this waypoint.
        start.waitSeconds = 1;

        Assert.Contains("sent: 1 0 0\n", Host.Execute("click Dice DiceRoll"));
        Game.RunUntil(() => DiceRolling.rollnow);
        Assert.Equal(new Color32(255, 214, 0, 255), Game.Get<SpriteRenderer>("Start").color);
        // A second click in the same turn sends no further roll.
        Assert.DoesNotContain("sent:", Host.Execute("click Dice DiceRoll"));

        // Seven received rolls for seat 1, after which p2amount reads $11000 while p1amount stays
        // $10000.
        foreach (string roll in new[] { "5", "5", "5", "5", "5", "5", "0" })
        {
            Receive("1 1 " + roll);
            Game.RunUntil(() => DiceRolling.rollnow);
        }

        Assert.Equal("$11000", Game.Get<Text>("p2amount").text);
        Assert.Equal("$10000", Game.Get<Text>("p1amount").text);
        Assert.True(Game.Get<AudioSource>("starteffect").isPlaying);
        Host.Execute("wait 2");
        Assert.False(Game.Active("Bidpanel"));
        Assert.True(Vector3.Distance(start.transform.position, Game.Get<Transform>("p2").position) <= 0.1f);
    }

    [Fact]
    public void A_whole_auction_opens_takes_bids_and_folds_and_sells_to_the_last_bidder()
    {
        OpenAuction();
        string screen = Host.Screen();
        Assert.Contains("propertyvalue: 800\nwhoturn: Ann\n", screen);
        Assert.Contains("p0doltxt: $1\np1doltxt: $1\np2doltxt: $1\np3doltxt: $1\n", screen);
        Assert.Equal("2 0 0", Sent());
        // Until someone bids, the slider runs from 1 to 10000.
        Assert.Equal(new[] { 1f, 10000f }, new[] { Game.Get<Slider>("myamount").minValue, Game.Get<Slider>("myamount").maxValue });
        Assert.Equal(new byte[] { 255, 255, 255 }, new[] { Alpha("PHO0"), Alpha("PHO1"), Alpha("PHO2") });

        Host.Execute("slide myamount 300");
        Assert.Contains("p0doltxt: 300\n", Host.Execute("click STmanager sliderchange"));
        Assert.Contains("whoturn: Bob\n", Host.Execute("click STmanager Biditsend"));
        Assert.Equal("3 1 44 0 0 1 1 1 0 3 0 0", Sent());
        // Once Ann has bid and the turn moves to Bob, her bid button dims.
        Assert.Equal(85, Alpha("bidbtn"));

        screen = Receive("3 2 144 0 1 1 1 1 0 4 0 0");
        Assert.Contains("whoturn: Cid\n", screen);
        Assert.Contains("p1doltxt: $400\n", screen);
        // Bob's $400 bid raises the slider minimum to 401.
        Assert.Equal(401f, Game.Get<Slider>("myamount").minValue);
        Assert.Equal(85, Alpha("bidbtn"));

        Assert.Contains("whoturn: Ann\n", Receive("3 0 144 1 2 1 1 0 0 4 0 0"));
        // Cid's portrait is now dimmed while both of Ann's buttons are back at full alpha.
        Assert.Equal(new byte[] { 255, 255, 85 }, new[] { Alpha("bidbtn"), Alpha("foldbtn"), Alpha("PHO2") });
        Host.Execute("click STmanager Biditsend");
        Assert.Equal("3 1 145 0 0 1 1 0 0 4 0 1", Sent());
        Receive("3 0 145 1 1 1 0 0 0 4 0 1");

        // This bid closes the auction: the panel hides, p1amount (Ann's) becomes $9598 and rolling
        // resumes.
        screen = Host.Execute("click STmanager Biditsend");

        Assert.False(Game.Active("Bidpanel"));
        Assert.Contains("p1amount: $9598\n", screen);
        Assert.Equal("4 0 4 0 2", Sent());
        Assert.True(DiceRolling.rollnow);
    }

    [Fact]
    public void The_others_see_the_auction_and_the_sale_and_owned_land_opens_no_auction()
    {
        // Seat "1" makes Bob local, so Ann's moves arrive only as received messages.
        Game.Start("online", "1", "Ann", "Bob", "Cid");
        Receive("1 0 2");
        Game.RunUntil(() => DiceRolling.rollnow);
        Assert.False(Game.Active("Bidpanel"));

        Assert.Contains("propertyvalue: 800\nwhoturn: Ann\n", Receive("2 0 0"));
        Assert.Equal(new byte[] { 85, 85 }, new[] { Alpha("bidbtn"), Alpha("foldbtn") });
        Assert.Contains("whoturn: Bob\n", Receive("3 1 44 0 0 1 1 1 0 3 0 0"));
        Assert.Equal(new byte[] { 255, 255 }, new[] { Alpha("bidbtn"), Alpha("foldbtn") });

        Assert.Contains("p1amount: $9700\n", Receive("4 0 3 0 0"));
        Assert.False(Game.Active("Bidpanel"));
        Assert.True(DiceRolling.rollnow);

        // With the land owned, Bob's roll opens no panel and the roll is the only message sent.
        Game.Dice(3);
        Host.Execute("click Dice DiceRoll");
        Game.RunUntil(() => DiceRolling.rollnow);
        Assert.False(Game.Active("Bidpanel"));
        Assert.Equal("1 1 2", Sent());
    }

    /// <summary>
    /// Ann's bid takes all of Bob's cash; in the next auction, which Bob opens, he may bid again.
    /// </summary>
    [Fact]
    public void A_bid_the_local_cash_cannot_top_dims_the_bid_button_until_the_next_auction()
    {
        Game.Start("online", "1", "Ann", "Bob", "Cid");
        Receive("1 0 2");
        Game.RunUntil(() => DiceRolling.rollnow);
        Receive("2 0 0");

        Receive("3 1 16 0 0 1 1 1 0 1 0 0 0 0");
        // Bob's bid after a message his cash cannot top sends nothing and leaves his bid button at
        // 85.
        Host.Execute("click STmanager Biditsend");

        Assert.Equal(new byte[] { 85, 255 }, new[] { Alpha("bidbtn"), Alpha("foldbtn") });
        Assert.Empty(Room.sent);

        Receive("4 0 3 0 0");
        Game.Dice(4);
        Host.Execute("click Dice DiceRoll");
        Game.RunUntil(() => Game.Active("Bidpanel"));
        // In the auction Bob opens, his bid goes out again.
        Host.Execute("click STmanager Biditsend");
        Assert.Equal("3 2 1 0 1 1 1 1 0 1", Sent());
    }

    [Fact]
    public void Folding_sends_the_bid_less_one_and_takes_the_local_seat_out()
    {
        OpenAuction();
        Host.Execute("slide myamount 300");

        Host.Execute("click STmanager folditsend");
        Assert.Equal("3 1 43 1 0 0 1 1 0 2 9 9", Sent());
        // Folding sets BidProcess.p1 to zero.
        Assert.Equal(0, BidProcess.p1);

        Receive("3 2 144 0 1 0 1 1 0 4 0 0");
        // After the fold, another seat's bid leaves the slider minimum at 1 and the label at $1.
        Assert.Equal(1f, Game.Get<Slider>("myamount").minValue);
        Assert.Equal("$1", Game.Get<Text>("p1doltxt").text);
    }
}
