// The host's part: builds the scenes that the scripts expect, as the engine would load them, with
// the inspector fields set and blank placeholders for the art.
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Evvirio;
using Evvirio.Scripts.CommonScripts;
using Multiplayer;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The names given here must match the names the scripts pass to GameObject.Find, such as "Main
/// Camera", "controllNet" and the cash labels.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The menu over the offline board: the player's token p1 and the computer players' p2..p4.
    /// </summary>
    public static void Offline()
    {
        Waypoint[] wayPoints;
        GameObject[] markers;
        Board(out wayPoints, out markers);
        // p1 gets Mover and p2..p4 the movers that MoveController.MoveEnded starts for seats 1..3.
        Token<Mover>("p1", wayPoints, markers);
        Token<P1Mover>("p2", wayPoints, markers);
        Token<P2Mover>("p3", wayPoints, markers);
        Token<P3Mover>("p4", wayPoints, markers);
        Add<MoveController>("Dice");
        // MoveController.Start fills these four labels through MyTotalAmount.alluseramount_update,
        // which finds each by name.
        Labels("useramount", "p1amount", "p2amount", "p3amount");

        XMLDatabase db = Add<XMLDatabase>("Main Camera");
        db.cardpanel = Make("cardpanel");
        db.cardname = Add<Text>("cardname", db.cardpanel);
        db.cardprice = Add<Text>("cardprice", db.cardpanel);
        // The panel is hidden after its texts are made under it; XMLDatabase.gettheCard shows it
        // again.
        db.cardpanel.SetActive(false);
        db.startEff = Add<AudioSource>("starteffect");

        GameObject music = Make("adiomg");
        // The AudioSource comes before Audiobg, whose Start plays it through GetComponent.
        music.AddComponent<AudioSource>();
        music.AddComponent<Audiobg>();

        GameObject canvas = Make("Canvas");
        MainController menu = canvas.AddComponent<MainController>();
        GameObject panel = menu.Mainpanel = Make("Mainpanel", canvas);
        menu.Rulespanel = Make("Rulespanel", canvas);
        menu.Rulespanel.SetActive(false);
        menu.Setting_panel_ani = Make("Settingpanel", canvas);
        menu.sett_Ani_obj = menu.Setting_panel_ani.AddComponent<Animator>();
        // Counts go together: eight player icons for eight sprites in each player set, four house
        // icons for four house sprites.
        menu.PlayerIcon = Sprites("PlayerIcon", 8);
        menu.PlayerIcon1 = Sprites("PlayerIcon1_", 8);
        menu.HouseIcon = Sprites("HouseIcon", 4);
        menu.plyrIcon = Enumerable.Range(0, 8).Select(i => Make("plyrIcon" + i, panel)).ToArray();
        menu.H_Icon = Enumerable.Range(0, 4).Select(i => Make("H_Icon" + i, panel)).ToArray();
        foreach (GameObject icon in menu.plyrIcon.Concat(menu.H_Icon))
        {
            icon.AddComponent<Image>();
        }
        menu.UserName = Add<Text>("UserName", panel);
        menu.IfUser = Add<InputField>("IfUser", panel);
        menu.m_totalmat = Add<Text>("m_totalmat", panel);
        menu.m_totwin = Add<Text>("m_totwin", panel);
        menu.m_totloss = Add<Text>("m_totloss", panel);
        menu.m_totamount = Add<Text>("m_totamount", panel);
        menu.continueImg = Add<Image>("continueImg", panel);
        // These images sit under the panel, but no field of menu holds them.
        foreach (string preview in new[] { "UserImg", "p1Img", "p2Img", "p3Img", "ks_h_img", "p1house", "p2house", "p3house" })
        {
            Add<Image>(preview, panel);
        }
        menu.character = Enumerable.Range(0, 4).Select(i => Add<Animator>("character" + i)).ToArray();
        foreach (Animator character in menu.character)
        {
            // Each animator gets its own controller, named as its object.
            character.runtimeAnimatorController = new RuntimeAnimatorController { name = character.gameObject.name };
        }
    }

    /// <summary>
    /// The online board for SEAT among the room's NAMES: tokens p1..p3 for seats 0..2 and the
    /// auction panel.
    /// </summary>
    public static void Online(int seat, string[] names)
    {
        // StartGame.Start copies Room.localSeat and Room.names into the board's seats.
        Room.names = names.ToList();
        Room.localSeat = seat;
        Waypoint[] wayPoints;
        GameObject[] markers;
        Board(out wayPoints, out markers);
        // Three tokens only, since DiceRolling.MoveToken walks seats 0..2 through Mover1..Mover3.
        Token<Mover1>("p1", wayPoints, markers);
        Token<Mover2>("p2", wayPoints, markers);
        Token<Mover3>("p3", wayPoints, markers);
        Add<DiceRolling>("Dice");
        // DiceRolling.Start calls TotalAmountProperty.alluseramount_update, which looks up all
        // four labels by name.
        Labels("p1amount", "p2amount", "p3amount", "p4amount");
        Add<XMLNetDB>("Main Camera").startEff = Add<AudioSource>("starteffect");
        Add<StartGame>("Canvas");
        // DiceRolling and XMLNetDB find SendingProcess on this object by its name.
        Add<SendingProcess>("controllNet");

        // Unlike cardpanel, Bidpanel is left active.
        GameObject panel = Make("Bidpanel");
        BidProcess bid = Add<BidProcess>("STmanager");
        bid.myamount = Add<Slider>("myamount", panel);
        bid.propertyvalue = Add<Text>("propertyvalue", panel);
        Add<Text>("whoturn", panel);
        Add<Text>("conmsg", panel);
        bid.bidbtnGO = Add<Image>("bidbtn", panel);
        bid.foldGO = Add<Image>("foldbtn", panel);
        bid.PHO0 = Add<Image>("PHO0", panel);
        bid.PHO1 = Add<Image>("PHO1", panel);
        bid.PHO2 = Add<Image>("PHO2", panel);
        bid.PHO3 = Add<Image>("PHO3", panel);
        bid.p0doltxt = Add<Text>("p0doltxt", panel);
        bid.p1doltxt = Add<Text>("p1doltxt", panel);
        bid.p2doltxt = Add<Text>("p2doltxt", panel);
        bid.p3doltxt = Add<Text>("p3doltxt", panel);
        // mytextvalue lists the bid texts in seat order 0..3.
        bid.mytextvalue = new[] { bid.p0doltxt, bid.p1doltxt, bid.p2doltxt, bid.p3doltxt };
    }

    /// <summary>
    /// 36 waypoints round a square, nine to a side; for each square a hidden step marker and a
    /// tile named as its card, both where the movers put square index - 1.
    /// </summary>
    static void Board(out Waypoint[] wayPoints, out GameObject[] markers)
    {
        // At least 36 card elements are needed, one per tile.
        XElement[] cards = XMLDatabase.Cards();
        wayPoints = new Waypoint[36];
        markers = new GameObject[36];
        SpriteRenderer[] tiles = new SpriteRenderer[36];
        for (int i = 0; i < 36; i++)
        {
            // i / 9 picks a side and k = i % 9 the step along it: i = 9 is (9,0), i = 18 is (9,9),
            // i = 27 is (0,9) and i = 35 is (0,1), one step before the start.
            int k = i % 9;
            Vector3[] sides = { new Vector3(k, 0, 0), new Vector3(9, k, 0), new Vector3(9 - k, 9, 0), new Vector3(0, 9 - k, 0) };
            wayPoints[i] = Add<Waypoint>("wp" + i);
            wayPoints[i].transform.position = sides[i / 9];
        }
        for (int i = 0; i < 36; i++)
        {
            markers[i] = Make("step" + i);
            // Marker i stands on waypoint i + 1, so marker 35 wraps onto waypoint 0; this is the
            // index - 1 of MoveColorChanger, where index 0 marks tile 35.
            markers[i].transform.position = wayPoints[(i + 1) % 36].transform.position;
            markers[i].SetActive(false);
            // Tile i takes card i's name attribute and sits on its marker.
            tiles[i] = Add<SpriteRenderer>((string)cards[i].Attribute("name"));
            tiles[i].transform.position = markers[i].transform.position;
        }
        Add<MoveColorChanger>("Colorchanger").squares = tiles;
    }

    /// <summary>
    /// A token on waypoint 0 with its mover, set as in the inspector: forward round the board.
    /// </summary>
    static void Token<T>(string name, Waypoint[] wayPoints, GameObject[] markers) where T : MonoBehaviour, new()
    {
        GameObject token = Make(name);
        token.transform.position = wayPoints[0].transform.position;
        token.AddComponent<SpriteRenderer>();
        token.AddComponent<Animator>();
        T mover = token.AddComponent<T>();
        // Public fields are filled by type or name, first match winning: Waypoint[] fields get the
        // waypoints and "stepani" fields the markers, both arrays shared by all tokens; float[]
        // fields a new three-element array; SpriteRenderer fields the token's renderer.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(Waypoint[]))
            {
                field.SetValue(mover, wayPoints);
            }
            else if (field.Name.StartsWith("stepani"))
            {
                field.SetValue(mover, markers);
            }
            else if (field.FieldType == typeof(float[]))
            {
                field.SetValue(mover, new float[3]);
            }
            else if (field.FieldType == typeof(SpriteRenderer))
            {
                field.SetValue(mover, token.GetComponent<SpriteRenderer>());
            }
        }
        // T must declare public fields isCircular and inReverse; otherwise GetField returns null
        // and SetValue throws NullReferenceException.
        typeof(T).GetField("isCircular").SetValue(mover, true);
        typeof(T).GetField("inReverse").SetValue(mover, false);
    }

    static void Labels(params string[] names)
    {
        foreach (string name in names)
        {
            Add<Text>(name);
        }
    }

    static Sprite[] Sprites(string name, int count)
    {
        // Names run name + index: Sprites("PlayerIcon1_", 8) gives "PlayerIcon1_0" to
        // "PlayerIcon1_7".
        return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        // Without a parent the object stays at the root.
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        return made;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // Each call makes a new object, so two calls with one name give two objects.
        return Make(name, parent).AddComponent<T>();
    }
}
