using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evvirio
{
    /// <summary>
    /// The offline board's cash: useramount is seat 0 (the player), p1amount..p3amount seats 1..3.
    /// </summary>
    public class MyTotalAmount
    {
        public static int useramount = 10000, p1amount = 10000, p2amount = 10000, p3amount = 10000;

        /// <summary>
        /// Mortgaged land: the land's name to the id (1..3) of the seat that mortgaged it.
        /// </summary>
        public static Dictionary<string, int> Mortproperty = new Dictionary<string, int>();

        public static void alluseramount_update()
        {
            GameObject.Find("useramount").GetComponent<Text>().text = "$" + useramount;
            GameObject.Find("p1amount").GetComponent<Text>().text = "$" + p1amount;
            GameObject.Find("p2amount").GetComponent<Text>().text = "$" + p2amount;
            GameObject.Find("p3amount").GetComponent<Text>().text = "$" + p3amount;
        }
    }
}
