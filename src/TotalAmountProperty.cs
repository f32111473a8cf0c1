/*
 * Holds the online board's cash for four seats in static fields, each starting at 10000.
 * GetThemyamount picks the field for StartGame.playerid, and alluseramount_update writes each as
 * "$" plus the number into the Text on objects named p1amount to p4amount.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The online board's cash: p1amount..p4amount are seats 0..3.
/// </summary>
public class TotalAmountProperty
{
    public static int p1amount = 10000, p2amount = 10000, p3amount = 10000, p4amount = 10000;

    /// <summary>
    /// The cash of the local seat.
    /// </summary>
    public static int GetThemyamount()
    {
        switch (StartGame.playerid)
        {
            case 0:
                return p1amount;
            case 1:
                return p2amount;
            case 2:
                return p3amount;
            // Any seat other than 0, 1 or 2 reads p4amount.
            default:
                return p4amount;
        }
    }

    public static void alluseramount_update()
    {
        GameObject.Find("p1amount").GetComponent<Text>().text = "$" + p1amount;
        GameObject.Find("p2amount").GetComponent<Text>().text = "$" + p2amount;
        GameObject.Find("p3amount").GetComponent<Text>().text = "$" + p3amount;
        GameObject.Find("p4amount").GetComponent<Text>().text = "$" + p4amount;
    }
}
