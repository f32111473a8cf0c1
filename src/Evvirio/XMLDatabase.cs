using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Evvirio
{
    /// <summary>
    /// The cards of the 36 squares (Resources/cards.xml) and the offline board's card panel; the
    /// menu keeps the chosen sprites here.
    /// </summary>
    public class XMLDatabase : MonoBehaviour
    {
        public Sprite[] avatarImg = new Sprite[4], avatarImg1 = new Sprite[4], house_ID = new Sprite[4];
        public GameObject cardpanel;
        public Text cardname, cardprice;
        public AudioSource startEff;
        static XElement[] cards;

        /// <summary>
        /// The data file is read once.
        /// </summary>
        public static XElement[] Cards()
        {
            if (cards == null)
            {
                cards = XDocument.Parse(Resources.Load<TextAsset>("cards").text).Root.Elements("card").ToArray();
            }
            return cards;
        }

        /// <summary>
        /// 0 for a square that is not land (start, stop, rest).
        /// </summary>
        public static int Price(int index)
        {
            return (int?)Cards()[index].Attribute("price") ?? 0;
        }

        public void gettheCard(int index)
        {
            cardpanel.SetActive(true);
            cardname.text = (string)Cards()[index].Attribute("name");
            cardprice.text = Price(index) > 0 ? "$" + Price(index) : "";
            MoveController.MoveEnded();
        }

        /// <summary>
        /// What buying back the mortgage on the named land costs.
        /// </summary>
        public int getMortProperty(string name)
        {
            return (int)Cards().First(c => (string)c.Attribute("name") == name).Attribute("mortgage");
        }

        public void callmeStartEff()
        {
            startEff.Play();
        }
    }
}
