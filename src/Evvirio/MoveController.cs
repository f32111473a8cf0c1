using UnityEngine;

namespace Evvirio
{
    /// <summary>
    /// The offline board's dice and turns, on the dice button: seat 0 is the player, seats 1..3
    /// the computer players.
    /// </summary>
    public class MoveController : MonoBehaviour
    {
        public static string username;

        /// <summary>
        /// The last roll, the die's face less one; the movers add one.
        /// </summary>
        public static int no_of_move;

        /// <summary>
        /// For seats 0..3: while a count is above 0 the seat loses its turns.
        /// </summary>
        public static int stop_p1, stop_p2, stop_p3, stop_p4, rest_p1, rest_p2, rest_p3, rest_p4;

        public static int turn;
        static bool moving;

        void Start()
        {
            turn = 0;
            moving = false;
            MyTotalAmount.alluseramount_update();
        }

        /// <summary>
        /// Flags kept in PlayerPrefs.
        /// </summary>
        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static bool GetBool(string key)
        {
            return PlayerPrefs.GetInt(key) == 1;
        }

        /// <summary>
        /// The dice button: on the player's turn, with no move running, roll and walk p1.
        /// </summary>
        public void DiceRoll()
        {
            if (turn == 0 && !moving)
            {
                moving = true;
                no_of_move = Random.Range(0, 6);
                Mover.move = true;
            }
        }

        /// <summary>
        /// Passes the turn to the next seat, 0, 1, 2, 3, 0, skipping a seat that loses its turn.
        /// A computer seat rolls at once; on seat 0 the dice waits for the player.
        /// </summary>
        public static void MoveEnded()
        {
            do
            {
                turn = (turn + 1) % 4;
            }
            while (LoseTurn(turn));

            if (turn == 0)
            {
                moving = false;
                return;
            }

            no_of_move = Random.Range(0, 6);
            switch (turn)
            {
                case 1:
                    P1Mover.move = true;
                    break;
                case 2:
                    P2Mover.move = true;
                    break;
                case 3:
                    P3Mover.move = true;
                    break;
            }
        }

        static bool LoseTurn(int seat)
        {
            switch (seat)
            {
                case 0:
                    return CountDown(ref stop_p1, ref rest_p1);
                case 1:
                    return CountDown(ref stop_p2, ref rest_p2);
                case 2:
                    return CountDown(ref stop_p3, ref rest_p3);
                default:
                    return CountDown(ref stop_p4, ref rest_p4);
            }
        }

        /// <summary>
        /// A count above 0 costs the turn and goes down by one.
        /// </summary>
        static bool CountDown(ref int stop, ref int rest)
        {
            if (stop > 0)
            {
                stop--;
                return true;
            }
            if (rest > 0)
            {
                rest--;
                return true;
            }
            return false;
        }
    }
}
