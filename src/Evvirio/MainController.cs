/*
 * Runs the main menu. It shows saved match statistics, lets the player pick a character set and a
 * house arrangement, and starts or resumes a match. Each pick is written into the avatarImg,
 * avatarImg1 and house_ID arrays of the XMLDatabase found on "Main Camera", into scene objects
 * looked up by name, and into static fields and PlayerPrefs ints that the rest of the game can
 * read. Start must run before any selection or start method, because it fetches dbimgcall and
 * audiocall. GameStart applies the default sets (p9select, H5select) only while sele_tr or
 * sele_house still shows that no pick was made. The settings button toggles a panel, and
 * setting_ready blocks a new toggle while the close animation runs.
 */
using Evvirio.Scripts.CommonScripts;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Evvirio
{
    public class MainController : MonoBehaviour
    {
        /// <summary>
        /// GameStart and GameContinue hide Mainpanel; Rulesopen and Rulesclose show and hide
        /// Rulespanel.
        /// </summary>
        public GameObject Mainpanel, Rulespanel;
        /// <summary>
        /// Parallel sprite sets that share indices. The select methods read indices 0 to 7, so each
        /// array needs at least eight entries.
        /// </summary>
        public Sprite[] PlayerIcon, PlayerIcon1;
        /// <summary>
        /// House sprites. The H select methods read indices 0 to 3.
        /// </summary>
        public Sprite[] HouseIcon;
        /// <summary>
        /// The four house buttons. whitehouseall resets them to white and the chosen one is tinted
        /// grey.
        /// </summary>
        public GameObject[] H_Icon;
        /// <summary>
        /// The character buttons. whiteall resets indices 0 to 7 to white and the chosen one is
        /// tinted green.
        /// </summary>
        public GameObject[] plyrIcon;
        /// <summary>
        /// Assigned in Start from "Main Camera". Every select method writes into its arrays, so
        /// calling one before Start throws a NullReferenceException.
        /// </summary>
        XMLDatabase dbimgcall;
        /// <summary>
        /// IfUser is the input that UsernameTextEdit reads. UserName is the label it writes.
        /// </summary>
        public Text UserName;
        public InputField IfUser;
        /// <summary>
        /// Stat labels that RefreshViewText fills from the PlayerPrefs-backed totals.
        /// </summary>
        public Text m_totalmat;
        public Text m_totwin;
        public Text m_totloss;
        public Text m_totamount;
        /// <summary>
        /// Starts as character set 0.
        /// </summary>
        public static int player_method_no = 0;
        /// <summary>
        /// Records which house method ran: 0 to 3 for H1select to H4select, and 4 for the default
        /// H5select.
        /// </summary>
        public static int house_method_no = 0;
        /// <summary>
        /// Start clears this and GameStart sets it. It is static, so other code can read it without
        /// a reference to this component.
        /// </summary>
        public static bool Quticheck = false;

        [Header("Animator For Setting Control")]
        public GameObject Setting_panel_ani;
        /// <summary>
        /// Sets the direction of the next setting_ani_controll call: true opens the panel and false
        /// closes it.
        /// </summary>
        bool setting_closed = true;
        public Animator sett_Ani_obj;
        /// <summary>
        /// False only during the one-second sett_animation_out wait, and before Start finishes.
        /// </summary>
        bool setting_ready;
        /// <summary>
        /// Both flags stay true until the player picks a set, and the pick methods clear them.
        /// RefreshViewText sets sele_tr back to true.
        /// </summary>
        public bool sele_tr = true;
        public bool sele_house = true;

        /// <summary>
        /// Start greys this image when no resumable game is stored.
        /// </summary>
        public Image continueImg;

        /// <summary>
        /// Animators whose controllers are copied onto p1 to p4. Only p1select to p4select and
        /// p9select use them, with indices 0 to 3.
        /// </summary>
        public Animator[] character;

        /// <summary>
        /// Start reassigns this from the "adiomg" object, which replaces any value set in the
        /// inspector.
        /// </summary>
        public Audiobg audiocall;

        // Start is called before the first frame update
        void Start()
        {
            // GetString returns "No" when "ResumeHere" was never written. Only "No" greys the
            // image, and any other stored value leaves it white. GameContinue, however, acts only
            // on the exact value "Yes".
            if (PlayerPrefs.GetString("ResumeHere", "No").Equals("No"))
            {
                continueImg.color = new Color32(77, 77, 77, 255);
            }
            else
            {
                continueImg.color = new Color32(255, 255, 255, 255);
            }

            // An "adiomg" object must be active when Start runs. Without it, GameObject.Find
            // returns null and the GetComponent call throws.
            audiocall = GameObject.Find("adiomg").GetComponent<Audiobg>();

            setting_closed = true;
            // The settings panel starts hidden, matching setting_closed.
            Setting_panel_ani.SetActive(false);
            // While the menu is showing, no match counts as started, so the flag stays false until
            // GameStart.
            Quticheck = false;
            // Kept false while the menu is up. GameStart sets it to true.
            MoveController.SetBool("gamecontinue", false);
            dbimgcall = GameObject.Find("Main Camera").GetComponent<XMLDatabase>();
            // firtime is called by name, so renaming that method stops this call from working
            // without any compiler error.
            Invoke("firtime", 0f);
            sele_tr = true;
            sele_house = true;

            // From here on, setting_ani_controll may toggle the panel.
            setting_ready = true;
        }

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// Seeds the stored statistics only while MoveController's "firsttime" flag reads false,
        /// and sets that flag so the seeding is skipped next time. It zeroes every total and writes
        /// house ids 0, 1, 2, 3, the same identity order that H1select and H5select write. Every
        /// call, seeding or not, ends by refreshing the stat labels.
        /// </summary>
        public void firtime()
        {
            if (!MoveController.GetBool("firsttime"))
            {
                MoveController.SetBool("firsttime", true);

                MoveController.SetBool("soundTest", true);

                Debug.Log("Initialize");

                Totalmat = 0;
                Totalwin = 0;
                Totalloss = 0;
                TotalAmount = 0;
                TotalHome = 0;
                p1id = 0;
                p2id = 1;
                p3id = 2;
                p4id = 3;
            }
            RefreshViewText();
        }

        /// <summary>
        /// Replays a stored pick by number. playerM 0 to 8 calls p1select to p9select, and houseM 0
        /// to 4 calls H1select to H5select, matching the values those methods store in
        /// player_method_no and house_method_no. Any other value falls through its switch and
        /// changes nothing. Example: (1, 3) runs p2select and then H4select.
        /// </summary>
        public void selectedmethods(int playerM, int houseM)
        {
            switch (playerM)
            {
                case 0:
                    p1select();
                    break;

                case 1:
                    p2select();
                    break;

                case 2:
                    p3select();
                    break;

                case 3:
                    p4select();
                    break;

                case 4:
                    p5select();
                    break;

                case 5:
                    p6select();
                    break;

                case 6:
                    p7select();
                    break;

                case 7:
                    p8select();
                    break;

                case 8:
                    p9select();
                    break;
            }

            switch (houseM)
            {
                case 0:
                    H1select();
                    break;

                case 1:
                    H2select();
                    break;

                case 2:
                    H3select();
                    break;

                case 3:
                    H4select();
                    break;

                case 4:
                    H5select();
                    break;
            }
        }

        /// <summary>
        /// Backed by PlayerPrefs, so each read and write goes straight to storage. GetInt returns 0
        /// for a missing key, so every counter reads 0 even before firtime seeds it.
        /// </summary>
        public static int Totalmat
        {
            get
            {
                return PlayerPrefs.GetInt("TotalMatch");
            }
            set
            {
                PlayerPrefs.SetInt("TotalMatch", value);
            }
        }

        public static int Totalwin
        {
            get
            {
                return PlayerPrefs.GetInt("Totalwin");
            }
            set
            {
                PlayerPrefs.SetInt("Totalwin", value);
            }
        }

        public static int Totalloss
        {
            get
            {
                return PlayerPrefs.GetInt("Totalloss");
            }
            set
            {
                PlayerPrefs.SetInt("Totalloss", value);
            }
        }

        /// <summary>
        /// RefreshViewText shows this value with a "$" prefix.
        /// </summary>
        public static int TotalAmount
        {
            get
            {
                return PlayerPrefs.GetInt("TotalAmount");
            }
            set
            {
                PlayerPrefs.SetInt("TotalAmount", value);
            }
        }

        /// <summary>
        /// firtime zeroes this total, but RefreshViewText does not display it.
        /// </summary>
        public static int TotalHome
        {
            get
            {
                return PlayerPrefs.GetInt("TotalHome");
            }
            set
            {
                PlayerPrefs.SetInt("TotalHome", value);
            }
        }

        /// <summary>
        /// p1id to p4id hold the HouseIcon index for each house slot. Each H select method writes a
        /// permutation of 0 to 3.
        /// </summary>
        public static int p1id
        {
            get
            {
                return PlayerPrefs.GetInt("p1id");
            }
            set
            {
                PlayerPrefs.SetInt("p1id", value);
            }
        }

        public static int p2id
        {
            get
            {
                return PlayerPrefs.GetInt("p2id");
            }
            set
            {
                PlayerPrefs.SetInt("p2id", value);
            }
        }

        public static int p3id
        {
            get
            {
                return PlayerPrefs.GetInt("p3id");
            }
            set
            {
                PlayerPrefs.SetInt("p3id", value);
            }
        }

        public static int p4id
        {
            get
            {
                return PlayerPrefs.GetInt("p4id");
            }
            set
            {
                PlayerPrefs.SetInt("p4id", value);
            }
        }

        /// <summary>
        /// Stops the menu music, hides the menu and marks the game as started. It then applies
        /// default sets only where the player made no pick.
        /// </summary>
        public void GameStart()
        {
            audiocall.stopBgPlay();
            Quticheck = true;
            Mainpanel.SetActive(false);
            MoveController.SetBool("gamecontinue", true);
            // Example: after p3select, sele_tr is false, so the rotated sprites stay. With no
            // pick, p9select writes the identity order from indices 0 to 3.
            if (sele_tr)
                p9select();
            if (sele_house)
                H5select();
        }

        /// <summary>
        /// Acts only when "ResumeHere" is exactly "Yes". Unlike GameStart, it leaves Quticheck and
        /// "gamecontinue" unchanged and applies no default set.
        /// </summary>
        public void GameContinue()
        {
            if (PlayerPrefs.GetString("ResumeHere", "No").Equals("Yes"))
            {
                audiocall.stopBgPlay();
                Mainpanel.SetActive(false);
            }
        }

        /// <summary>
        /// Clears the green highlight from buttons 0 to 7 before one is re-tinted. plyrIcon needs
        /// at least eight entries or this throws IndexOutOfRangeException.
        /// </summary>
        public void whiteall()
        {
            plyrIcon[0].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            plyrIcon[1].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            plyrIcon[2].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            plyrIcon[3].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            plyrIcon[4].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            plyrIcon[5].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            plyrIcon[6].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            plyrIcon[7].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }

        /// <summary>
        /// Same reset as whiteall for the four house buttons, which are tinted grey when chosen.
        /// </summary>
        public void whitehouseall()
        {
            H_Icon[0].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            H_Icon[1].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            H_Icon[2].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            H_Icon[3].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }

        /// <summary>
        /// The default character set. It writes the identity order from indices 0 to 3 and
        /// animators 0 to 3, as p1select does. It leaves the menu images, SpriteRenderers, button
        /// tints and sele_tr unchanged, and it records 8.
        /// </summary>
        public void p9select()
        {
            dbimgcall.avatarImg[0] = PlayerIcon[0];
            dbimgcall.avatarImg[1] = PlayerIcon[1];
            dbimgcall.avatarImg[2] = PlayerIcon[2];
            dbimgcall.avatarImg[3] = PlayerIcon[3];
            dbimgcall.avatarImg1[0] = PlayerIcon1[0];
            dbimgcall.avatarImg1[1] = PlayerIcon1[1];
            dbimgcall.avatarImg1[2] = PlayerIcon1[2];
            dbimgcall.avatarImg1[3] = PlayerIcon1[3];
            //For Engine
            player_method_no = 8;
            GameObject.Find("p1").GetComponent<Animator>().runtimeAnimatorController = character[0].runtimeAnimatorController;
            GameObject.Find("p2").GetComponent<Animator>().runtimeAnimatorController = character[1].runtimeAnimatorController;
            GameObject.Find("p3").GetComponent<Animator>().runtimeAnimatorController = character[2].runtimeAnimatorController;
            GameObject.Find("p4").GetComponent<Animator>().runtimeAnimatorController = character[3].runtimeAnimatorController;
        }

        /// <summary>
        /// The default house set. It writes the identity sprite order and the matching ids, as
        /// H1select does, so no stored pick from an earlier session is left behind.
        /// </summary>
        public void H5select()
        {
            dbimgcall.house_ID[0] = HouseIcon[0];
            dbimgcall.house_ID[1] = HouseIcon[1];
            dbimgcall.house_ID[2] = HouseIcon[2];
            dbimgcall.house_ID[3] = HouseIcon[3];
            //For Engine
            p1id = 0;
            p2id = 1;
            p3id = 2;
            p4id = 3;
            house_method_no = 4;
        }

        /// <summary>
        /// Pattern shared by p1select to p8select: highlight the chosen button, write four sprites
        /// into the database slots, mirror them into the preview images and the p1 to p4
        /// SpriteRenderers, then store the method number and clear sele_tr. Slot 0 holds the user's
        /// own character. This method uses the identity order 0, 1, 2, 3.
        /// </summary>
        public void p1select()
        {
            whiteall();
            plyrIcon[0].GetComponent<Image>().color = new Color32(21, 221, 39, 255);
            dbimgcall.avatarImg[0] = PlayerIcon[0];
            dbimgcall.avatarImg[1] = PlayerIcon[1];
            dbimgcall.avatarImg[2] = PlayerIcon[2];
            dbimgcall.avatarImg[3] = PlayerIcon[3];
            dbimgcall.avatarImg1[0] = PlayerIcon1[0];
            dbimgcall.avatarImg1[1] = PlayerIcon1[1];
            dbimgcall.avatarImg1[2] = PlayerIcon1[2];
            dbimgcall.avatarImg1[3] = PlayerIcon1[3];
            // The previews mix the two sprite sets. UserImg and p2Img take the PlayerIcon1 sprite
            // for slots 0 and 2, while p1Img and p3Img take the avatarImg sprite for slots 1 and
            // 3.
            GameObject.Find("UserImg").GetComponent<Image>().sprite = PlayerIcon1[0];
            GameObject.Find("p1Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p2Img").GetComponent<Image>().sprite = PlayerIcon1[2];
            GameObject.Find("p3Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[3];
            GameObject.Find("p1").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[0];
            GameObject.Find("p2").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p3").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[2];
            GameObject.Find("p4").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[3];

            // Animators follow the same order as the sprites, so p(k+1) gets character[k] here.
            GameObject.Find("p1").GetComponent<Animator>().runtimeAnimatorController = character[0].runtimeAnimatorController;
            GameObject.Find("p2").GetComponent<Animator>().runtimeAnimatorController = character[1].runtimeAnimatorController;
            GameObject.Find("p3").GetComponent<Animator>().runtimeAnimatorController = character[2].runtimeAnimatorController;
            GameObject.Find("p4").GetComponent<Animator>().runtimeAnimatorController = character[3].runtimeAnimatorController;
            // Matches case 0 in selectedmethods, which calls back into this method.
            player_method_no = 0;

            // Clearing this keeps GameStart from overwriting the pick with p9select.
            sele_tr = false;
        }

        /// <summary>
        /// Rotates by one: slot i takes index (i+1) mod 4, so slots 0 to 3 get 1, 2, 3, 0. For
        /// example, p2Img gets PlayerIcon1[3].
        /// </summary>
        public void p2select()
        {
            whiteall();
            plyrIcon[1].GetComponent<Image>().color = new Color32(21, 221, 39, 255);
            dbimgcall.avatarImg[0] = PlayerIcon[1];
            dbimgcall.avatarImg[1] = PlayerIcon[2];
            dbimgcall.avatarImg[2] = PlayerIcon[3];
            dbimgcall.avatarImg[3] = PlayerIcon[0];
            dbimgcall.avatarImg1[0] = PlayerIcon1[1];
            dbimgcall.avatarImg1[1] = PlayerIcon1[2];
            dbimgcall.avatarImg1[2] = PlayerIcon1[3];
            dbimgcall.avatarImg1[3] = PlayerIcon1[0];
            GameObject.Find("UserImg").GetComponent<Image>().sprite = PlayerIcon1[1];
            GameObject.Find("p1Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p2Img").GetComponent<Image>().sprite = PlayerIcon1[3];
            GameObject.Find("p3Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[3];
            GameObject.Find("p1").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[0];
            GameObject.Find("p2").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p3").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[2];
            GameObject.Find("p4").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[3];

            // The animators rotate the same way, so p4 gets character[0].
            GameObject.Find("p1").GetComponent<Animator>().runtimeAnimatorController = character[1].runtimeAnimatorController;
            GameObject.Find("p2").GetComponent<Animator>().runtimeAnimatorController = character[2].runtimeAnimatorController;
            GameObject.Find("p3").GetComponent<Animator>().runtimeAnimatorController = character[3].runtimeAnimatorController;
            GameObject.Find("p4").GetComponent<Animator>().runtimeAnimatorController = character[0].runtimeAnimatorController;

            //For Engine
            player_method_no = 1;
            sele_tr = false;
        }

        /// <summary>
        /// Rotates by two: slots 0 to 3 get indices 2, 3, 0, 1, for both the sprites and the
        /// animators.
        /// </summary>
        public void p3select()
        {
            whiteall();
            plyrIcon[2].GetComponent<Image>().color = new Color32(21, 221, 39, 255);
            dbimgcall.avatarImg[0] = PlayerIcon[2];
            dbimgcall.avatarImg[1] = PlayerIcon[3];
            dbimgcall.avatarImg[2] = PlayerIcon[0];
            dbimgcall.avatarImg[3] = PlayerIcon[1];
            dbimgcall.avatarImg1[0] = PlayerIcon1[2];
            dbimgcall.avatarImg1[1] = PlayerIcon1[3];
            dbimgcall.avatarImg1[2] = PlayerIcon1[0];
            dbimgcall.avatarImg1[3] = PlayerIcon1[1];
            GameObject.Find("UserImg").GetComponent<Image>().sprite = PlayerIcon1[2];
            GameObject.Find("p1Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p2Img").GetComponent<Image>().sprite = PlayerIcon1[0];
            GameObject.Find("p3Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[3];
            GameObject.Find("p1").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[0];
            GameObject.Find("p2").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p3").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[2];
            GameObject.Find("p4").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[3];

            GameObject.Find("p1").GetComponent<Animator>().runtimeAnimatorController = character[2].runtimeAnimatorController;
            GameObject.Find("p2").GetComponent<Animator>().runtimeAnimatorController = character[3].runtimeAnimatorController;
            GameObject.Find("p3").GetComponent<Animator>().runtimeAnimatorController = character[0].runtimeAnimatorController;
            GameObject.Find("p4").GetComponent<Animator>().runtimeAnimatorController = character[1].runtimeAnimatorController;

            //For Engine
            player_method_no = 2;
            sele_tr = false;
        }

        /// <summary>
        /// Rotates by three: slots 0 to 3 get indices 3, 0, 1, 2, for both the sprites and the
        /// animators.
        /// </summary>
        public void p4select()
        {
            whiteall();
            plyrIcon[3].GetComponent<Image>().color = new Color32(21, 221, 39, 255);
            dbimgcall.avatarImg[0] = PlayerIcon[3];
            dbimgcall.avatarImg[1] = PlayerIcon[0];
            dbimgcall.avatarImg[2] = PlayerIcon[1];
            dbimgcall.avatarImg[3] = PlayerIcon[2];
            dbimgcall.avatarImg1[0] = PlayerIcon1[3];
            dbimgcall.avatarImg1[1] = PlayerIcon1[0];
            dbimgcall.avatarImg1[2] = PlayerIcon1[1];
            dbimgcall.avatarImg1[3] = PlayerIcon1[2];
            GameObject.Find("UserImg").GetComponent<Image>().sprite = PlayerIcon1[3];
            GameObject.Find("p1Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p2Img").GetComponent<Image>().sprite = PlayerIcon1[1];
            GameObject.Find("p3Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[3];
            GameObject.Find("p1").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[0];
            GameObject.Find("p2").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p3").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[2];
            GameObject.Find("p4").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[3];

            GameObject.Find("p1").GetComponent<Animator>().runtimeAnimatorController = character[3].runtimeAnimatorController;
            GameObject.Find("p2").GetComponent<Animator>().runtimeAnimatorController = character[0].runtimeAnimatorController;
            GameObject.Find("p3").GetComponent<Animator>().runtimeAnimatorController = character[1].runtimeAnimatorController;
            GameObject.Find("p4").GetComponent<Animator>().runtimeAnimatorController = character[2].runtimeAnimatorController;

            //For Engine
            player_method_no = 3;
            sele_tr = false;
        }

        /// <summary>
        /// Uses the second group of sprites, indices 4 to 7, in order. It assigns no animator
        /// controllers, so p1 to p4 keep whichever controllers were set last.
        /// </summary>
        public void p5select()
        {
            whiteall();
            plyrIcon[4].GetComponent<Image>().color = new Color32(21, 221, 39, 255);
            dbimgcall.avatarImg[0] = PlayerIcon[4];
            dbimgcall.avatarImg[1] = PlayerIcon[5];
            dbimgcall.avatarImg[2] = PlayerIcon[6];
            dbimgcall.avatarImg[3] = PlayerIcon[7];
            dbimgcall.avatarImg1[0] = PlayerIcon1[4];
            dbimgcall.avatarImg1[1] = PlayerIcon1[5];
            dbimgcall.avatarImg1[2] = PlayerIcon1[6];
            dbimgcall.avatarImg1[3] = PlayerIcon1[7];
            GameObject.Find("UserImg").GetComponent<Image>().sprite = PlayerIcon1[4];
            GameObject.Find("p1Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p2Img").GetComponent<Image>().sprite = PlayerIcon1[6];
            GameObject.Find("p3Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[3];
            GameObject.Find("p1").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[0];
            GameObject.Find("p2").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p3").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[2];
            GameObject.Find("p4").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[3];
            //For Engine
            player_method_no = 4;
            sele_tr = false;
        }

        /// <summary>
        /// Slots 0 to 3 get indices 5, 6, 7, 0, which takes the last slot from the first group.
        /// Animators are left as they were.
        /// </summary>
        public void p6select()
        {
            whiteall();
            plyrIcon[5].GetComponent<Image>().color = new Color32(21, 221, 39, 255);
            dbimgcall.avatarImg[0] = PlayerIcon[5];
            dbimgcall.avatarImg[1] = PlayerIcon[6];
            dbimgcall.avatarImg[2] = PlayerIcon[7];
            dbimgcall.avatarImg[3] = PlayerIcon[0];
            dbimgcall.avatarImg1[0] = PlayerIcon1[5];
            dbimgcall.avatarImg1[1] = PlayerIcon1[6];
            dbimgcall.avatarImg1[2] = PlayerIcon1[7];
            dbimgcall.avatarImg1[3] = PlayerIcon1[0];
            GameObject.Find("UserImg").GetComponent<Image>().sprite = PlayerIcon1[5];
            GameObject.Find("p1Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p2Img").GetComponent<Image>().sprite = PlayerIcon1[7];
            GameObject.Find("p3Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[3];
            GameObject.Find("p1").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[0];
            GameObject.Find("p2").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p3").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[2];
            GameObject.Find("p4").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[3];
            //For Engine
            player_method_no = 5;
            sele_tr = false;
        }

        /// <summary>
        /// Slots 0 to 3 get indices 6, 7, 1, 0. Animators are left as they were.
        /// </summary>
        public void p7select()
        {
            whiteall();
            plyrIcon[6].GetComponent<Image>().color = new Color32(21, 221, 39, 255);
            dbimgcall.avatarImg[0] = PlayerIcon[6];
            dbimgcall.avatarImg[1] = PlayerIcon[7];
            dbimgcall.avatarImg[2] = PlayerIcon[1];
            dbimgcall.avatarImg[3] = PlayerIcon[0];
            dbimgcall.avatarImg1[0] = PlayerIcon1[6];
            dbimgcall.avatarImg1[1] = PlayerIcon1[7];
            dbimgcall.avatarImg1[2] = PlayerIcon1[1];
            dbimgcall.avatarImg1[3] = PlayerIcon1[0];
            GameObject.Find("UserImg").GetComponent<Image>().sprite = PlayerIcon1[6];
            GameObject.Find("p1Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p2Img").GetComponent<Image>().sprite = PlayerIcon1[1];
            GameObject.Find("p3Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[3];
            GameObject.Find("p1").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[0];
            GameObject.Find("p2").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p3").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[2];
            GameObject.Find("p4").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[3];
            //For Engine
            player_method_no = 6;
            sele_tr = false;
        }

        /// <summary>
        /// Slots 0 to 3 get indices 7, 2, 4, 6. Animators are left as they were.
        /// </summary>
        public void p8select()
        {
            whiteall();
            plyrIcon[7].GetComponent<Image>().color = new Color32(21, 221, 39, 255);
            dbimgcall.avatarImg[0] = PlayerIcon[7];
            dbimgcall.avatarImg[1] = PlayerIcon[2];
            dbimgcall.avatarImg[2] = PlayerIcon[4];
            dbimgcall.avatarImg[3] = PlayerIcon[6];
            dbimgcall.avatarImg1[0] = PlayerIcon1[7];
            dbimgcall.avatarImg1[1] = PlayerIcon1[2];
            dbimgcall.avatarImg1[2] = PlayerIcon1[4];
            dbimgcall.avatarImg1[3] = PlayerIcon1[6];
            GameObject.Find("UserImg").GetComponent<Image>().sprite = PlayerIcon1[7];
            GameObject.Find("p1Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p2Img").GetComponent<Image>().sprite = PlayerIcon1[4];
            GameObject.Find("p3Img").GetComponent<Image>().sprite = dbimgcall.avatarImg[3];
            GameObject.Find("p1").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[0];
            GameObject.Find("p2").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[1];
            GameObject.Find("p3").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[2];
            GameObject.Find("p4").GetComponent<SpriteRenderer>().sprite = dbimgcall.avatarImg[3];
            //For Engine
            player_method_no = 7;
            sele_tr = false;
        }

        /// <summary>
        /// Pattern shared by H1select to H4select: tint the chosen button grey, write four
        /// HouseIcon sprites into house_ID, show slot 0 on ks_h_img and slots 1 to 3 on p1house to
        /// p3house, then store matching ids. This method uses the identity order.
        /// </summary>
        public void H1select()
        {
            whitehouseall();
            H_Icon[0].GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            dbimgcall.house_ID[0] = HouseIcon[0];
            dbimgcall.house_ID[1] = HouseIcon[1];
            dbimgcall.house_ID[2] = HouseIcon[2];
            dbimgcall.house_ID[3] = HouseIcon[3];
            GameObject.Find("ks_h_img").GetComponent<Image>().sprite = dbimgcall.house_ID[0];
            GameObject.Find("p1house").GetComponent<Image>().sprite = dbimgcall.house_ID[1];
            GameObject.Find("p2house").GetComponent<Image>().sprite = dbimgcall.house_ID[2];
            GameObject.Find("p3house").GetComponent<Image>().sprite = dbimgcall.house_ID[3];
            //For Engine
            p1id = 0;
            p2id = 1;
            p3id = 2;
            p4id = 3;
            house_method_no = 0;
            sele_house = false;
        }

        /// <summary>
        /// Rotates by one: slots 0 to 3 get houses 1, 2, 3, 0, and the ids follow in the same
        /// order.
        /// </summary>
        public void H2select()
        {
            whitehouseall();
            H_Icon[1].GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            dbimgcall.house_ID[0] = HouseIcon[1];
            dbimgcall.house_ID[1] = HouseIcon[2];
            dbimgcall.house_ID[2] = HouseIcon[3];
            dbimgcall.house_ID[3] = HouseIcon[0];
            GameObject.Find("ks_h_img").GetComponent<Image>().sprite = dbimgcall.house_ID[0];
            GameObject.Find("p1house").GetComponent<Image>().sprite = dbimgcall.house_ID[1];
            GameObject.Find("p2house").GetComponent<Image>().sprite = dbimgcall.house_ID[2];
            GameObject.Find("p3house").GetComponent<Image>().sprite = dbimgcall.house_ID[3];
            //For Engine
            p1id = 1;
            p2id = 2;
            p3id = 3;
            p4id = 0;
            house_method_no = 1;
            sele_house = false;
        }

        /// <summary>
        /// Swaps the first and third houses: slots get 2, 1, 0, 3, and the ids match.
        /// </summary>
        public void H3select()
        {
            whitehouseall();
            H_Icon[2].GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            dbimgcall.house_ID[0] = HouseIcon[2];
            dbimgcall.house_ID[1] = HouseIcon[1];
            dbimgcall.house_ID[2] = HouseIcon[0];
            dbimgcall.house_ID[3] = HouseIcon[3];
            GameObject.Find("ks_h_img").GetComponent<Image>().sprite = dbimgcall.house_ID[0];
            GameObject.Find("p1house").GetComponent<Image>().sprite = dbimgcall.house_ID[1];
            GameObject.Find("p2house").GetComponent<Image>().sprite = dbimgcall.house_ID[2];
            GameObject.Find("p3house").GetComponent<Image>().sprite = dbimgcall.house_ID[3];
            //For Engine
            p1id = 2;
            p2id = 1;
            p3id = 0;
            p4id = 3;
            house_method_no = 2;
            sele_house = false;
        }

        /// <summary>
        /// Slots get houses 3, 0, 2, 1, and the ids match.
        /// </summary>
        public void H4select()
        {
            whitehouseall();
            H_Icon[3].GetComponent<Image>().color = new Color32(96, 96, 96, 255);
            dbimgcall.house_ID[0] = HouseIcon[3];
            dbimgcall.house_ID[1] = HouseIcon[0];
            dbimgcall.house_ID[2] = HouseIcon[2];
            dbimgcall.house_ID[3] = HouseIcon[1];
            GameObject.Find("ks_h_img").GetComponent<Image>().sprite = dbimgcall.house_ID[0];
            GameObject.Find("p1house").GetComponent<Image>().sprite = dbimgcall.house_ID[1];
            GameObject.Find("p2house").GetComponent<Image>().sprite = dbimgcall.house_ID[2];
            GameObject.Find("p3house").GetComponent<Image>().sprite = dbimgcall.house_ID[3];
            //For Engine
            p1id = 3;
            p2id = 0;
            p3id = 2;
            p4id = 1;
            house_method_no = 3;
            sele_house = false;
        }

        /// <summary>
        /// Only a truly empty field falls back to "Business Man" for both the label and
        /// MoveController.username. A field holding only spaces is not equal to string.Empty, so it
        /// is kept as typed.
        /// </summary>
        public void UsernameTextEdit()
        {
            if (IfUser.text.Equals(string.Empty))
            {
                UserName.text = "Business Man";
                MoveController.username = "Business Man";
            }
            else
            {
                UserName.text = IfUser.text;
                MoveController.username = IfUser.text;
            }
        }

        /// <summary>
        /// Prefixing string.Empty turns a null username into an empty label.
        /// </summary>
        public void UpdatedUsername()
        {
            UserName.text = string.Empty + MoveController.username;
        }

        /// <summary>
        /// Reads each total fresh from PlayerPrefs through the properties. It also sets sele_tr
        /// back to true, so after any call GameStart applies the default character set unless a
        /// pick follows.
        /// </summary>
        public void RefreshViewText()
        {
            m_totalmat.text = string.Empty + Totalmat;
            m_totwin.text = string.Empty + Totalwin;
            m_totloss.text = string.Empty + Totalloss;
            m_totamount.text = "$" + TotalAmount;
            sele_tr = true;
        }

        /// <summary>
        /// The banner changes only when the "ads" preference is missing or equals its default
        /// value. In that case the default banner is removed and a bottom-centre banner for the
        /// rules screen is shown. The panel opens either way.
        /// </summary>
        public void Rulesopen()
        {
            if (PlayerPrefs.GetString("ads", "vjads").Equals("vjads"))
            {
                admob.Admob.Instance().removeBanner("defaultBanner");
                admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/RULES_BANNER_ID");
            }
            Rulespanel.SetActive(true);
        }

        /// <summary>
        /// Under the same "ads" check, requests the bottom-centre banner with the same unit as
        /// Rulesopen, then hides the panel in every case.
        /// </summary>
        public void Rulesclose()
        {
            if (PlayerPrefs.GetString("ads", "vjads").Equals("vjads"))
            {
                admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/RULES_BANNER_ID");
            }
            Rulespanel.SetActive(false);
        }

        /// <summary>
        /// One button both opens and closes the settings panel. Calls are ignored while
        /// MenuPauseScript.paused is set or while setting_ready is false. When opening, the panel
        /// is activated before the in clip is played on the animator.
        /// </summary>
        public void setting_ani_controll()
        {
            if (!MenuPauseScript.paused && setting_ready)
            {
                if (setting_closed)
                {
                    setting_closed = false;
                    Setting_panel_ani.SetActive(true);
                    sett_Ani_obj.Play("sett_ani_innew");
                    if (PlayerPrefs.GetString("ads", "vjads").Equals("vjads"))
                    {
                        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0, "ca-app-pub-YYYYYYYYYYYYYYYY/SETTINGS_BANNER_ID");
                    }
                }
                else
                {
                    // On the close path the native banner is removed with no "ads" check.
                    admob.Admob.Instance().removeNativeBanner("defaultNativeBanner");
                    setting_closed = true;
                    // Starting the coroutine by name means the string must match
                    // sett_animation_out. The coroutine's first step clears setting_ready straight
                    // away, so a click during the out clip is ignored.
                    StartCoroutine("sett_animation_out");
                    sett_Ani_obj.Play("SettingPanel_ani_Out");
                }
            }
        }

        /// <summary>
        /// setting_ready blocks re-toggling for one second. Then the panel object is switched off,
        /// so it is hidden once the out clip has had that time to play.
        /// </summary>
        IEnumerator sett_animation_out()
        {
            setting_ready = false;
            yield return new WaitForSeconds(1f);
            setting_ready = true;
            Setting_panel_ani.SetActive(false);
        }
    }
}
