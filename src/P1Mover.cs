/*
 * Moves one player token along its waypoints when this class's static move flag is raised, then
 * resolves the waypoint where the roll ends. Update turns the flag into an arrival count and lifts
 * the pause. MoveTowardsWaypoint eases the token forward and calls NextWaypoint on each arrival.
 * NextWaypoint advances the index, turns the sprite and adds 1000 on index 1; on the last arrival
 * it saves the position, pauses, asks XMLDatabase for a card and pays off the Mortproperty entries
 * tagged 1 that p1amount covers. All stopping goes through the toggled isWaiting, so Pause calls
 * must stay paired.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Evvirio;

public class P1Mover : MonoBehaviour {
    public Waypoint[] wayPoints;
    public bool isCircular;
    public float[] p1_current_p;
    private Waypoint currentWaypoint;
    public int currentIndex;
    public int currentIndexLast;


    /// <summary>
    /// Pause flips this rather than setting it, so every stop needs a later matching Pause to
    /// resume.
    /// </summary>
    private bool isWaiting;

    public float speed = 3f;

    private float speedStorage;

    public bool inReverse = true;

    public int number_of_move;
    /// <summary>
    /// Shared by every P1Mover; setting it from outside starts a roll, and Update clears it at once
    /// so the roll starts only once.
    /// </summary>
    public static bool move = true;
    public static bool p1firstmove = true;
    public SpriteRenderer playerFlip;
    public GameObject[] stepani;
    private XMLDatabase dbcall1;
    private int currIn;
    public Dictionary<string, int> CCM = new Dictionary<string, int>();



    // Use this for initialization
    void Start()
    {
        // Overrides the true initializer, so the first time the index reaches 1 after load only
        // arms the flag and pays nothing.
        p1firstmove = false;
        dbcall1 = GameObject.Find("Main Camera").GetComponent<XMLDatabase>();
        if (wayPoints.Length > 0)
        {
            currentWaypoint = wayPoints[0];
        }
    }

    // Update is called once per frame
    void Update()
    {
        // With move at its default true, the first frame flips isWaiting from false to true, so
        // the token starts out waiting; each later roll flips back the stop made at the end of the
        // previous roll.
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
            // Each frame covers 7.8% of the remaining gap, so the pace depends on frame rate; from
            // 2 units away about 37 frames are needed to get within 0.1 (2 × 0.922^37 ≈ 0.099).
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

            // Move on to the next waypoint.
            NextWaypoint();
        }
    }

    public void p1_current_pos_now()
    {
        currentWaypoint = wayPoints[currentIndex];
        transform.position = new Vector3(p1_current_p[0], p1_current_p[1], p1_current_p[2]);
    }

    /// <summary>
    /// Runs once per arrival and advances currentIndex first, so afterwards the index names the
    /// next target; in forward order the waypoint just reached is currentIndex - 1, which the card
    /// lookup and StepAnimation use.
    /// </summary>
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
            // The direction flips at either end before stepping: with 5 waypoints, forward at 4
            // flips and goes to 3, and backward at 0 flips and goes to 1.
            if ((!inReverse && (currentIndex + 1 >= wayPoints.Length)) || (inReverse && currentIndex == 0))
            {
                inReverse = !inReverse;
            }
            currentIndex = (!inReverse) ? currentIndex + 1 : currentIndex - 1;
        }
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
            if (p1firstmove)
            {
                MyTotalAmount.p1amount += 1000;
                MyTotalAmount.alluseramount_update();
                dbcall1.callmeStartEff();
            }
            else
            {
                p1firstmove = true;
            }
        }

        // Last arrival of the roll: the Pause below is the stop that the next roll's Pause in
        // Update undoes.
        if (number_of_move <= 0)
        {
            currentIndexLast = currentIndex;
            p1_current_p[0] = this.transform.position.x;
            p1_current_p[1] = this.transform.position.y;
            p1_current_p[2] = this.transform.position.z;


            Pause();


            //Get Card now

            currIn = currentIndex;

            // Index 0 is read as 36, so the card lookup gets 35 instead of -1; index 1 calls
            // MoveController.MoveEnded and draws no card.
            if (currIn == 0) { currIn = 36; }

            if (currIn == 1) { MoveController.MoveEnded(); }

            else
            {

                dbcall1.gettheCard(currIn - 1);
            }

            if (currIn != 10)
            {
                MoveController.stop_p2 = 0;
            }
            
            if (currIn != 28)
            {
                MoveController.rest_p2 = 0;
            }

            Debug.Log("my current index is" + currentIndex);

            this.gameObject.GetComponent<Animator>().Play("pidle");

            if (MyTotalAmount.p1amount > 4000 && MyTotalAmount.Mortproperty.ContainsValue(1))
            {
                CCM.Clear();
                foreach (KeyValuePair<string, int> kvp in MyTotalAmount.Mortproperty)
                {
                    int cost = dbcall1.getMortProperty(kvp.Key);
                    // Compared with the running balance, in dictionary order: with 5000 and costs
                    // 3000 then 2500, the first is paid leaving 2000 and the second is kept.
                    if (kvp.Value == 1 && cost < MyTotalAmount.p1amount)
                    {
                        MyTotalAmount.p1amount = MyTotalAmount.p1amount - cost;
                        GameObject.Find(kvp.Key).GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
                        MyTotalAmount.alluseramount_update();
                    }
                    else
                    {
                        // Kept entries are gathered in CCM and copied back after the loop, since a
                        // Dictionary cannot be changed while it is enumerated; paid entries are
                        // thereby dropped.
                        CCM.Add(kvp.Key, kvp.Value);
                    }
                    
                }
                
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
        stepani[step].SetActive(true);

        yield return new WaitForSeconds(0.2f);

        stepani[step].SetActive(false);

        Debug.Log("CUR:" + stepani[step].name);


    }

 

}
