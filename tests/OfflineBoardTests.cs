/*
 * Plays the offline board through the host: dice faces are loaded with Game.Dice, the player's
 * token is on p1 and the three computer seats are on p2 to p4, with MoveController.turn naming the
 * seat to move (0 is the player). Place puts the token on a square as a resumed game would, and
 * Round collects the turns of one full round. With these a test can set the board, roll, and
 * compare the seat order, the token's index and the money shown.
 */
using System.Collections.Generic;
using System.Linq;
using Evvirio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OfflineBoardTests
{
    /// <summary>
    /// Grey marks a mortgaged property and white a free one in the buyback checks below.
    /// </summary>
    static readonly Color32 white = new Color32(255, 255, 255, 255), grey = new Color32(120, 120, 120, 255);

    static Mover Player()
    {
        return Game.Get<Mover>("p1");
    }

    /// <summary>
    /// Puts the player's token back on square INDEX, as a resumed game does.
    /// </summary>
    static void Place(int index)
    {
        Mover mover = Player();
        Vector3 at = mover.wayPoints[index].transform.position;
        // The saved coordinates are copied from the square itself, so index and position agree
        // before current_pos_now is called.
        mover.currentIndex = index;
        mover.current_p = new[] { at.x, at.y, at.z };
        mover.current_pos_now();
    }

    /// <summary>
    /// The seats whose turn it was, from the roll until the dice waits for the player again.
    /// </summary>
    static List<int> Round()
    {
        // Seat 0 is recorded first; a seat is added only when the turn changes, and the run stops
        // on the first return to 0, e.g. 0, 1, 2, 3, 0 for a plain round. RunUntil gives up after
        // 20000 frames, about 333 seconds of game time.
        List<int> turns = new List<int> { 0 };
        Host.Execute("click Dice DiceRoll");
        Game.RunUntil(() =>
        {
            if (turns.Last() != MoveController.turn)
            {
                turns.Add(MoveController.turn);
            }
            return turns.Count > 1 && MoveController.turn == 0;
        });
        return turns;
    }

    [Fact]
    public void The_player_rolls_and_walks_to_the_square_and_its_card()
    {
        Game.Start("offline");
        // Faces repeat 5, 2, 5, 2: the player's roll shows 5 and the token lands on index 5.
        Game.Dice(5, 2);
        Player().wayPoints[4].waitSeconds = 1;
        Host.Execute("click Canvas GameStart");
        // The roll is clicked twice, yet the index is still 5 two seconds later, so the second
        // click does not move the token.
        Host.Execute("click Dice DiceRoll");
        Host.Execute("click Dice DiceRoll");

        Game.RunUntil(() => MoveController.turn != 0);

        Assert.Equal(5, Player().currentIndex);
        // Only x and y are compared, within 0.1; current_p[2] is left out.
        Assert.True(Vector3.Distance(new Vector3(Player().current_p[0], Player().current_p[1], 0), Player().wayPoints[4].transform.position) <= 0.1f);
        Assert.Equal(new Color32(255, 214, 0, 255), Game.Get<SpriteRenderer>("River Road").color);
        Assert.Contains("cardname: River Road\ncardprice: $1000\n", Host.Screen());

        Host.Execute("wait 2");
        Assert.Equal(5, Player().currentIndex);
    }

    [Fact]
    public void The_token_turns_at_the_board_sides_and_lights_the_last_marker_on_index_0()
    {
        Game.Start("offline");
        // From index 33 a 4 passes 34 and 35 and wraps to 0, lighting those markers in order.
        Game.Dice(4, 2);
        Place(33);
        Host.Execute("click Dice DiceRoll");

        List<string> lit = new List<string>();
        List<float> turns = new List<float> { 0 };
        Game.RunUntil(() =>
        {
            lit.AddRange(Player().stepanim.Where(m => m.activeSelf && !lit.Contains(m.name)).Select(m => m.name));
            if (turns.Last() != Game.Get<Transform>("p1").rotation.eulerAngles.z)
            {
                turns.Add(Game.Get<Transform>("p1").rotation.eulerAngles.z);
            }
            return MoveController.turn != 0;
        });

        Assert.Equal(new[] { "step33", "step34", "step35", "step0" }, lit);
        // The z angle is logged each time it changes: 0, then 100 on the turn, then 0 again.
        Assert.Equal(new[] { 0f, 100f, 0f }, turns);
    }

    [Fact]
    public void Passing_start_pays_1000_only_after_the_first_arrival()
    {
        Game.Start("offline");
        // The first round uses 3, 2, 2, 2 and pays nothing; the fifth face, 4, then takes the
        // token from 34 round past square 0, and $10000 becomes $11000.
        Game.Dice(3, 2, 2, 2, 4);
        Round();
        Assert.Equal("$10000", Game.Get<Text>("useramount").text);

        Place(34);
        Host.Execute("click Dice DiceRoll");
        Game.RunUntil(() => MoveController.turn != 0);

        Assert.Equal("$11000", Game.Get<Text>("useramount").text);
        Assert.True(Game.Get<AudioSource>("starteffect").isPlaying);
    }

    [Fact]
    public void Landing_on_the_start_square_shows_no_card()
    {
        Game.Start("offline");
        // A 1 gives index 1; the turn goes to seat 1 within the click and the card panel stays
        // hidden.
        Game.Dice(1, 3);

        Host.Execute("click Dice DiceRoll");

        Assert.Equal(1, Player().currentIndex);
        Assert.Equal(1, MoveController.turn);
        Assert.False(Game.Active("cardpanel"));
    }

    [Theory]
    [InlineData(6, 2)]
    [InlineData(24, 1)]
    public void The_stop_and_rest_squares_cost_the_player_turns(int from, int lost)
    {
        Game.Start("offline");
        Game.Dice(4, 2);
        Place(from);

        List<int> turns = Round();

        // A 4 takes the token from 6 to 10, or from 24 to 28.
        Assert.Equal(from + 4, Player().currentIndex);
        // Expected: 0, then seats 1 to 3 once plus once per lost turn, then 0; from 6 (2 lost)
        // that is 0, 1, 2, 3, 1, 2, 3, 1, 2, 3, 0.
        Assert.Equal(new[] { 0 }.Concat(Enumerable.Repeat(new[] { 1, 2, 3 }, 1 + lost).SelectMany(t => t)).Concat(new[] { 0 }), turns);
        // Both counters are back to 0 once the lost turns are served.
        Assert.Equal(0, MoveController.stop_p1 + MoveController.rest_p1);
    }

    [Fact]
    public void The_computer_players_take_their_turns_and_buy_back_their_mortgages()
    {
        Game.Start("offline");
        // The player rolls 2 and seats 1 to 3 roll 3, 4 and 5, each from index 0, which gives the
        // indexes 3, 4 and 5 checked below.
        Game.Dice(2, 3, 4, 5);
        // Sky Tower is mortgaged by seat 1 and Diamond Row by seat 2; only the first is bought
        // back, turning from grey to white.
        MyTotalAmount.Mortproperty.Add("Sky Tower", 1);
        MyTotalAmount.Mortproperty.Add("Diamond Row", 2);
        MyTotalAmount.p2amount = 4000;
        Game.Get<SpriteRenderer>("Sky Tower").color = grey;
        foreach (int landing in new[] { 2, 3, 4 })
        {
            Player().wayPoints[landing].waitSeconds = 1;
        }

        Assert.Equal(new[] { 0, 1, 2, 3, 0 }, Round());

        Assert.Equal(new[] { 3, 4, 5 }, new[] { Game.Get<P1Mover>("p2").currentIndex, Game.Get<P2Mover>("p3").currentIndex, Game.Get<P3Mover>("p4").currentIndex });
        Assert.Equal("$7950", Game.Get<Text>("p1amount").text);
        Assert.Equal(white, Game.Get<SpriteRenderer>("Sky Tower").color);
        Assert.Equal(new[] { "Diamond Row" }, MyTotalAmount.Mortproperty.Keys);
        Assert.Equal("River Road", Game.Get<Text>("cardname").text);
    }

    [Fact]
    public void A_buyback_that_the_cash_does_not_cover_stays_mortgaged()
    {
        Game.Start("offline");
        // Every roll is 2; both properties are mortgaged by seat 1 with 4040 in cash, and after
        // the round 2050 is gone, leaving 1990, with Diamond Row still mortgaged.
        Game.Dice(2);
        MyTotalAmount.p1amount = 4040;
        MyTotalAmount.Mortproperty.Add("Sky Tower", 1);
        MyTotalAmount.Mortproperty.Add("Diamond Row", 1);

        Round();

        Assert.Equal(4040 - 2050, MyTotalAmount.p1amount);
        Assert.Equal(new[] { "Diamond Row" }, MyTotalAmount.Mortproperty.Keys);
    }
}
