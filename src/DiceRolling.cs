using UnityEngine;

/// <summary>
/// The online board's dice, on the dice button: the seats roll in the room's order, each after
/// the last roller, and every screen walks the roller's token.
/// </summary>
public class DiceRolling : MonoBehaviour
{
    /// <summary>
    /// The last roll, the die's face less one.
    /// </summary>
    public static int numbermove;

    /// <summary>
    /// The next roll may happen.
    /// </summary>
    public static bool rollnow = true;

    /// <summary>
    /// The seat whose token moved last, -1 before the first roll.
    /// </summary>
    public static int rolledseat = -1;

    SendingProcess spcall;

    void Start()
    {
        rollnow = true;
        rolledseat = -1;
        spcall = GameObject.Find("controllNet").GetComponent<SendingProcess>();
        TotalAmountProperty.alluseramount_update();
    }

    static int whoseturn()
    {
        return (rolledseat + 1) % StartGame.ParticipantAll.Count;
    }

    /// <summary>
    /// The dice button: on the local seat's turn, roll, tell the room and walk the local token.
    /// </summary>
    public void DiceRoll()
    {
        if (rollnow && whoseturn() == StartGame.playerid)
        {
            numbermove = Random.Range(0, 6);
            spcall.RollSend(numbermove);
            MoveToken(StartGame.playerid);
        }
    }

    /// <summary>
    /// Another seat's roll: byte 1 the seat, byte 2 the roll.
    /// </summary>
    public static void RollReceived(byte[] data)
    {
        numbermove = data[2];
        MoveToken(data[1]);
    }

    static void MoveToken(int seat)
    {
        rollnow = false;
        rolledseat = seat;
        switch (seat)
        {
            case 0:
                Mover1.move = true;
                break;
            case 1:
                Mover2.move = true;
                break;
            case 2:
                Mover3.move = true;
                break;
        }
    }
}
