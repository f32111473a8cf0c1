/*
 * Moves a player token across its waypoints each time this class's static move flag is set, and
 * resolves the waypoint where the roll stops. Update converts the flag into an arrival count and
 * undoes the previous stop. MoveTowardsWaypoint glides the token toward the target and hands each
 * arrival to NextWaypoint. NextWaypoint steps the index and rotation and adds 1000 to p3amount at
 * index 1; on the last arrival it saves the position, pauses, requests a card and pays off
 * Mortproperty entries tagged 3 while p3amount allows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Evvirio;

public class P3Mover : MonoBehaviour {

    public Waypoint[] wayPoints;
    public bool isCircular;
    public float[] p3_current_p;
    private Waypoint currentWaypoint;
    public int currentIndex;
    public int currentIndexLast;


    private bool isWaiting;

    public float speed = 3f;

    private float speedStorage;

    public bool inReverse = true;

    public int number_of_move;
    /// <summary>
    /// Static, so one flag serves every P3Mover; Update clears it before moving, which makes each
    /// trigger start a single roll.
    /// </summary>
    public static bool move = true;
    public static bool p3firstmove = true;
    public SpriteRenderer playerFlip;
    private XMLDatabase dbcall3;
    public GameObject[] stepani;
    private int currIn;
    public Dictionary<string, int> CCM = new Dictionary<string, int>();

    // Use this for initialization
    void Start()
    {
        // Replaces the true initializer, so reaching index 1 the first time after load pays
        // nothing.
        p3firstmove = false;
        dbcall3 = GameObject.Find("Main Camera").GetComponent<XMLDatabase>();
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
            // Each frame moves 7.8% of the remaining distance, so travel slows toward the target
            // and ends at the 0.1 threshold.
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

        // currentWaypointPosition still holds the target read before NextWaypoint changed it, so
        // this tests the old waypoint and only writes a log.
        if (Vector3.Distance(this.transform.position, currentWaypointPosition) <= .1f)
        {
            Debug.Log("Executed" + Vector3.Distance(this.transform.position, currentWaypointPosition));
        }
    }

    /// <summary>
    /// Returns the token to the position saved at the last roll's end and targets
    /// wayPoints[currentIndex].
    /// </summary>
    public void p3_current_pos_now()
    {
        currentWaypoint = wayPoints[currentIndex];
        transform.position = new Vector3(p3_current_p[0], p3_current_p[1], p3_current_p[2]);
    }

    void NextWaypoint()
    {
        if (isCircular)
        {
            if (!inReverse)
            {
                currentIndex = (currentIndex + 1 >= wayPoints.Length) ? 0 : currentIndex + 1;
            }
            else
            {
                currentIndex = (currentIndex == 0) ? wayPoints.Length - 1 : currentIndex - 1;
            }
        }
        else
        {
            // Ping-pong flips at either end before stepping: with 6 waypoints, forward at 5 turns
            // and moves to 4.
            if ((!inReverse && (currentIndex + 1 >= wayPoints.Length)) || (inReverse && currentIndex == 0))
            {
                inReverse = !inReverse;
            }
            currentIndex = (!inReverse) ? currentIndex + 1 : currentIndex - 1;
        }
        // Decremented before the end check, so the arrival that brings it to 0 is the last of the
        // roll.
        number_of_move--;

        StartCoroutine(StepAnimation());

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
            // The first arrival at 1 after load arms the flag; each later one adds 1000 to
            // p3amount, updates totals and calls callmeStartEff.
            if (p3firstmove)
            {
                MyTotalAmount.p3amount += 1000;
                MyTotalAmount.alluseramount_update();
                dbcall3.callmeStartEff();
            }
            else
            {
                p3firstmove = true;
            }
        }

        if (number_of_move <= 0)
        {
            currentIndexLast = currentIndex;
            p3_current_p[0] = this.transform.position.x;
            p3_current_p[1] = this.transform.position.y;
            p3_current_p[2] = this.transform.position.z;


            // This stop is undone by the Pause in Update when the next roll starts.
            Pause();


            //Get Card now

            currIn = currentIndex;

            // 0 is read as 36 so the card index is 35; index 1 ends the move through
            // MoveController.MoveEnded and draws no card.
            if (currIn == 0) { currIn = 36; }

            if (currIn == 1) { MoveController.MoveEnded(); }

            else
            {

                dbcall3.gettheCard(currIn - 1);
            }

            // On 10 stop_p4 and on 28 rest_p4 keep their values; any other ending index clears
            // both to 0.
            if (currIn != 10)
            {
                MoveController.stop_p4 = 0;
            }

            if (currIn != 28)
            {
                MoveController.rest_p4 = 0;
            }

            this.gameObject.GetComponent<Animator>().Play("pidle");

            // Runs only while p3amount exceeds 4000 and at least one Mortproperty entry is tagged
            // 3.
            if (MyTotalAmount.p3amount > 4000 && MyTotalAmount.Mortproperty.ContainsValue(3))
            {
                CCM.Clear();
                foreach (KeyValuePair<string, int> kvp in MyTotalAmount.Mortproperty)
                {
                    int cost = dbcall3.getMortProperty(kvp.Key);
                    if (kvp.Value == 3 && cost < MyTotalAmount.p3amount)
                    {
                        MyTotalAmount.p3amount = MyTotalAmount.p3amount - cost;
                        // The scene object named by the key has its sprite set to opaque white;
                        // GameObject.Find returns null if no object has that name, which throws
                        // here.
                        GameObject.Find(kvp.Key).GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                        MyTotalAmount.alluseramount_update();
                    }
                    else
                    {
                        CCM.Add(kvp.Key, kvp.Value);
                    }

                }

                // Emptied and refilled from CCM so the paid entries disappear; editing
                // Mortproperty inside the loop would throw during enumeration.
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
        // Marker currentIndex - 1 shows for 0.2 seconds, e.g. index 20 lights stepani[19]; each
        // arrival runs its own coroutine.
        stepani[step].SetActive(true);

        yield return new WaitForSeconds(0.2f);

        stepani[step].SetActive(false);

        Debug.Log("CUR:" + stepani[step].name);


    }

   
}
