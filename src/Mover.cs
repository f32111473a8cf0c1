using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Evvirio;

public class Mover : MonoBehaviour {
    public Waypoint[] wayPoints;
    public bool isCircular;
    public float[] current_p;
    public Waypoint currentWaypoint;
    public int currentIndex;
    public int currentIndexLast;

    private bool isWaiting;

    public float speed = 3f;

    private float speedStorage;

    public bool inReverse = true;

    public int number_of_move;
    private Vector3 currentPosition;
    public static bool move = true;
    public  static bool firstmove = true;
    public SpriteRenderer playerFlip;
    public GameObject[] rigging_ani;
    public GameObject[] stepanim;
    private MoveColorChanger mccCall;
    private XMLDatabase dbcall;
    private int currIn = 1;

    // Use this for initialization
    void Start()
    {
        // firstmove starts false, so the first arrival on index 1 only arms the bonus instead of
        // paying it. Every later pass pays.
        firstmove = false;
        // With isWaiting starting false, the first Update's Pause sets it true and holds the token
        // idle until the next roll.
        move = true;
        dbcall = GameObject.Find("Main Camera").GetComponent<XMLDatabase>();
        mccCall = GameObject.Find("Colorchanger").GetComponent<MoveColorChanger>();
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
            // One extra step is counted because the first NextWaypoint call fires on the square
            // the token already stands on, without moving. A roll of 4 gives 5, so 4 squares are
            // walked.
            number_of_move = MoveController.no_of_move + 1;
            // Pause only toggles. At rest isWaiting is true, so this toggle releases the token.
            // Every Pause call must be paired or the token stalls or runs on.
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

    public void MoveTowardsWaypoint()
    {

        currentPosition = transform.position;

        // Get the position of the next waypoint.
        Vector3 currentWaypointPosition = currentWaypoint.transform.position;

        // Check if the player has reached the next waypoint yet.
        if (Vector3.Distance(currentPosition, currentWaypointPosition) > .1f)
         {
            // This moves 6.8% of the remaining distance each frame, so speed depends on frame
            // rate. For a distance of 1, it is 0.932 after one frame. The 0.1 threshold above is
            // what ends the approach.
            transform.position = Vector3.Lerp(currentPosition, currentWaypointPosition, .068f);
            Debug.Log("now:" + wayPoints[currentIndex]);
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

    /// <summary>
    /// This restores the position saved at the end of the last move and retargets the current
    /// square so movement resumes from there.
    /// </summary>
    public void current_pos_now()
    {
        currentWaypoint = wayPoints[currentIndex];
        transform.position = new Vector3(current_p[0], current_p[1], current_p[2]);
        currentPosition = transform.position;
    }

    public void NextWaypoint()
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
            // In ping-pong mode this token turns at index 1 (or at 0, where it starts), while the
            // other movers turn at 0.
            if ((!inReverse && (currentIndex + 1 >= wayPoints.Length)) || (inReverse && currentIndex <= 1))
            {
                inReverse = !inReverse;
            }
            currentIndex = (!inReverse) ? currentIndex + 1 : currentIndex - 1;
        }

        number_of_move--;
        Debug.Log("length" + currentIndex);

        StartCoroutine(StepAnimation());

        // The rotation is chosen by board side: 0-9, 10-18, 19-27 and 28-36 each face one way, so
        // the token turns at the corners.
        if(currentIndex >= 10 && currentIndex <= 18)
        {
            this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -115));
        }
        else if(currentIndex >= 19 && currentIndex <= 27)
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
            // This pays the pass-start bonus of 1000 whenever index 1 is entered, whether it is
            // passed or landed on.
            if(firstmove)
            {
                MyTotalAmount.useramount += 1000;
                MyTotalAmount.alluseramount_update();
                dbcall.callmeStartEff();
            }
            else
            {
                firstmove = true;
            }
        }

        // The roll is used up. Store the position so current_pos_now can restore it, then pause
        // until the next roll.
        if (number_of_move <= 0)
        {
            currentIndexLast = currentIndex;
            current_p[0] = this.transform.position.x;
            current_p[1] = this.transform.position.y;
            current_p[2] = this.transform.position.z;


            Buy.Donepanelopened = true;
            Pause();


            //Get Card now

            currIn = currentIndex;

            // Index 0 is treated as square 36 so the card lookup below gets 35, not -1.
            if (currIn == 0) { currIn = 36; }

            // Index 1 has no card, so the move ends directly. Otherwise the card index is one
            // less, e.g. index 5 gives card 4.
            if (currIn == 1) { MoveController.MoveEnded(); }

            else
            {

            dbcall.gettheCard(currIn-1);
            }
            
            // Landing on index 10 sets stop_p1 to 2, and landing on 28 sets rest_p1 to 1. Any
            // other square clears both.
            if (currentIndex != 10)
            {
                MoveController.stop_p1 = 0;
            }
            else
            {
                MoveController.stop_p1 = 2;
            }

            if (currentIndex != 28)
            {
                MoveController.rest_p1 = 0;
            }
            else
            {
                MoveController.rest_p1 = 1;
            }

            mccCall.colorChangeNow(currentIndex);

            Debug.Log("my current index is" + currentIndex);

            this.gameObject.GetComponent<Animator>().Play("pidle");
        }

    }

    IEnumerator StepAnimation()
    {


        // Index 0 is the last square, so it lights the last marker.
        int step = (currentIndex == 0 ? stepanim.Length : currentIndex) - 1;
        stepanim[step].SetActive(true);

        yield return new WaitForSeconds(0.2f);

        stepanim[step].SetActive(false);

        Debug.Log("CUR:" + stepanim[step].name);


    }



}
