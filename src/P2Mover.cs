/*
 * Drives a player token along its waypoints whenever this class's static move flag goes up, then
 * handles the waypoint the roll ends on. Update starts a roll by setting the arrival count and
 * toggling the pause off. MoveTowardsWaypoint eases toward the target each frame and calls
 * NextWaypoint on arrival. NextWaypoint steps the index and facing and credits p2amount on index
 * 1; on the final arrival it stores the position, pauses, requests a card from XMLDatabase and
 * pays Mortproperty entries tagged 2. Movement runs only while isWaiting is false, and every Pause
 * flips it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Evvirio;

public class P2Mover : MonoBehaviour
{

    public Waypoint[] wayPoints;
    public bool isCircular;
    public float[] p2_current_p;
    private Waypoint currentWaypoint;
    public int currentIndex;
    public int currentIndexLast;


    private bool isWaiting;

    public float speed = 3f;

    private float speedStorage;

    public bool inReverse = true;

    public int number_of_move;
    public static bool move = true;
    public static bool p2firstmove = true;
    public SpriteRenderer playerFlip;
    private XMLDatabase dbcall2;
    public GameObject[] stepani;
    private int currIn;
    public Dictionary<string, int> CCM = new Dictionary<string, int>();


    // Use this for initialization
    void Start()
    {
        // Start sets both flags itself: with move true, the first Update consumes a roll trigger
        // whose Pause leaves the token waiting until the next real roll.
        p2firstmove = false;
        isWaiting = false;
        move = true;
        dbcall2 = GameObject.Find("Main Camera").GetComponent<XMLDatabase>();
        if (wayPoints.Length > 0)
        {
            currentWaypoint = wayPoints[0];
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            move = false;
            // Set one above no_of_move; every arrival counts, including one needing no travel when
            // the token already sits on its target.
            number_of_move = MoveController.no_of_move + 1;
            Pause();
            this.gameObject.GetComponent<Animator>().Play("pidle");
        }

        if (currentWaypoint != null && (!isWaiting))
        {
            this.gameObject.GetComponent<Animator>().Play("pmove");
            MoveTowardsWaypoint();
        }
    }

    void Pause()
    {
        isWaiting = !isWaiting;
    }

    void MoveTowardsWaypoint()
    {
        // First, get the player's current position.
        Vector3 currentPosition = transform.position;

        // Get the position of the next waypoint.
        Vector3 currentWaypointPosition = currentWaypoint.transform.position;

        // Check if the player has reached the next waypoint yet.
        if (Vector3.Distance(currentPosition, currentWaypointPosition) > .1f)
        {
            Debug.Log("now");
            // The factor 0.078 is fixed per frame: 1 unit away the token moves 0.078, then about
            // 0.072 the next frame, as each step is 7.8% of what remains.
            transform.position = Vector3.Lerp(currentPosition, currentWaypointPosition, .078f);
        }
        else
        {
            // Check if there is a wait time on the waypoint. The last step of a roll pauses on its
            // own, so it takes no wait.
            if (currentWaypoint.waitSeconds > 0 && number_of_move > 1)
            {
                // Call the Pause function when the required waiting seconds has elapsed.              
                Pause();

                // Invoke the function.
                Invoke("Pause", currentWaypoint.waitSeconds);
            }

            // Check if there is a speed change on the waypoint.
            if (currentWaypoint.speedOut > 0)
            {
                // Save the current movement speed to the storage variable.
                speedStorage = speed;

                // Change the movement speed.
                speed = currentWaypoint.speedOut;

                // Check if the speed change is temporary.
            }
            else if (speedStorage != 0)
            {
                // Reset the movement speed to the previous stored value.
                speed = speedStorage;

                // Empty the storage variable.
                speedStorage = 0;
            }

            NextWaypoint();
        }
    }

    /// <summary>
    /// Restores the position saved at the end of the last roll and aims at wayPoints[currentIndex];
    /// p2_current_p needs three values.
    /// </summary>
    public void p2_current_pos_now()
    {
        currentWaypoint = wayPoints[currentIndex];
        transform.position = new Vector3(p2_current_p[0], p2_current_p[1], p2_current_p[2]);
    }

    void NextWaypoint()
    {
        if (isCircular)
        {
            if (!inReverse)
            {
                // Forward wraps from the last index to 0; with 36 waypoints, 35 goes to 0.
                currentIndex = (currentIndex + 1 >= wayPoints.Length) ? 0 : currentIndex + 1;
            }
            else
            {
                // Backward wraps from 0 to the last index.
                currentIndex = (currentIndex == 0) ? wayPoints.Length - 1 : currentIndex - 1;
            }
        }
        else
        {
            // Ping-pong flips direction at either end before stepping; with 4 waypoints, backward
            // at 0 flips and moves to 1.
            if ((!inReverse && (currentIndex + 1 >= wayPoints.Length)) || (inReverse && currentIndex == 0))
            {
                inReverse = !inReverse;
            }
            currentIndex = (!inReverse) ? currentIndex + 1 : currentIndex - 1;
        }
        number_of_move--;

        StartCoroutine(StepAnimation());

        // Facing follows the new index: 10–18 turns to -115°, 19–27 to -190°, 28–36 to 100°, other
        // indices back to 0°.
        if (currentIndex >= 10 && currentIndex <= 18)
        {
            this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -115));
        }
        else if (currentIndex >= 19 && currentIndex <= 27)
        {
            this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -190));
        }
        else if (currentIndex >= 28 && currentIndex <= 36)
        {
            this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 100));
        }
        else
        {
            this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }

        currentWaypoint = wayPoints[currentIndex];

        //amount added
        if (currentIndex == 1)
        {
            // False only until the first arrival at index 1 after load, which arms it; each later
            // arrival at 1 adds 1000 and refreshes totals.
            if (p2firstmove)
            {
                MyTotalAmount.p2amount += 1000;
                MyTotalAmount.alluseramount_update();
                dbcall2.callmeStartEff();
            }
            else
            {
                p2firstmove = true;
            }
        }

        if (number_of_move <= 0)
        {
            // Position and index are saved before pausing so p2_current_pos_now can put the token
            // back here.
            currentIndexLast = currentIndex;
            p2_current_p[0] = this.transform.position.x;
            p2_current_p[1] = this.transform.position.y;
            p2_current_p[2] = this.transform.position.z;


            Pause();


            //Get Card now

            currIn = currentIndex;

            // 0 maps to 36 so the card index is 35, and 1 ends the move through MoveController
            // without a card; others fetch card currIn - 1.
            if (currIn == 0) { currIn = 36; }

            if (currIn == 1) { MoveController.MoveEnded(); }

            else
            {

                dbcall2.gettheCard(currIn - 1);
            }

            // Cleared unless the roll ended on 10 (or on 28 for rest_p3 below); on those indices
            // the MoveController value is left as it was.
            if (currIn != 10)
            {
                MoveController.stop_p3 = 0;
            }

            if (currIn != 28)
            {
                MoveController.rest_p3 = 0;
            }

            this.gameObject.GetComponent<Animator>().Play("pidle");

            if (MyTotalAmount.p2amount > 4000 && MyTotalAmount.Mortproperty.ContainsValue(2))
            {
                CCM.Clear();
                foreach (KeyValuePair<string, int> kvp in MyTotalAmount.Mortproperty)
                {
                    int cost = dbcall2.getMortProperty(kvp.Key);
                    // Only entries tagged 2 whose cost is below the current p2amount are paid; the
                    // balance drops as it goes, so later entries may be kept.
                    if (kvp.Value == 2 && cost < MyTotalAmount.p2amount)
                    {
                        MyTotalAmount.p2amount = MyTotalAmount.p2amount - cost;
                        GameObject.Find(kvp.Key).GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                        MyTotalAmount.alluseramount_update();
                    }
                    else
                    {
                        CCM.Add(kvp.Key, kvp.Value);
                    }

                }

                // Rebuilt from CCM after the loop, since the Dictionary cannot be modified during
                // enumeration; paid entries are left out.
                MyTotalAmount.Mortproperty.Clear();

                foreach (KeyValuePair<string, int> kvp in CCM)
                {
                    MyTotalAmount.Mortproperty.Add(kvp.Key, kvp.Value);
                }

            }

        }

    }

    IEnumerator StepAnimation()
    {


        // Index 0 is the last square, so it lights the last marker.
        int step = (currentIndex == 0 ? stepani.Length : currentIndex) - 1;
        // Lights marker currentIndex - 1 for 0.2 seconds, e.g. index 12 lights stepani[11].
        stepani[step].SetActive(true);

        yield return new WaitForSeconds(0.2f);

        stepani[step].SetActive(false);

        Debug.Log("CUR:" + stepani[step].name);


    }



 
}
