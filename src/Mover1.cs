using UnityEngine;
using System.Collections;

using System.Collections.Generic;


using System.Xml.Serialization;





/// <summary>
/// Moves one player token along the waypoint array by the rolled count, then pays salary, raises
/// the landing event and hands the turn on.
/// </summary>
public class Mover1 : MonoBehaviour
{
  
    /// <summary>
    /// move is static, so setting Mover1.move to true from outside starts one move; Update clears
    /// it on the same frame it reads it.
    /// </summary>
    public static bool move = true,firstmove1=true;
    public Waypoint[] wayPoints; // insert all waypoints
    public bool isCircular;

    // state variables
    private Waypoint currentWaypoint;
    private int currentIndex;
    private bool isWaiting;
    private float speedStorage;

    // setup
    public float speed = 3.0f;
    public SpriteRenderer playerFlip;
    public bool inReverse=true;  // set to reverse if navigating the array in reverse

    // new additions for waypoing pauses and speed up
    public int number_of_move = 5;             // default value of totaling move

    private int currIn = 1;

    public GameObject[] stepani;    //Step Animation set

    XMLNetDB dbcall;    

    MoveColorChanger mccCall;   //Just to check wether I closed move properly after dice roll.

    void Start()
    {
        // Starts false so the first arrival at index 1 only arms the salary and does not pay it.
        firstmove1 = false;
       move = true;

        dbcall = GameObject.Find("Main Camera").GetComponent<XMLNetDB>();

        mccCall = GameObject.Find("Colorchanger").GetComponent<MoveColorChanger>();

        if (wayPoints.Length > 0)
        {
            currentWaypoint = wayPoints[0];

        }

    }


    void Update()
    {

        if (move)
        {
            move = false;
            // The roll value is zero-based, so a value of 4 gives 5 steps.
            number_of_move = DiceRolling.numbermove + 1;   //Add by 1 as it comes from 0
            // Pause toggles isWaiting rather than setting it, so the token only moves when this
            // toggle and the one at the end of the walk stay paired.
            Pause();
            GetComponent<Animator>().Play("pidle");
            
        }

        if (currentWaypoint != null && !isWaiting)
        {
           // animation on
           GetComponent<Animator>().Play("pmove");
           MoveTowardsWaypoint();
        }
    }

    private void Pause()
    {
        isWaiting = !isWaiting;
       
    }

    public void MoveTowardsWaypoint()
    {
    
        Vector3 currentPosition = transform.position;
        Vector3 currentWaypointPosition = currentWaypoint.transform.position;

        if (Vector3.Distance(currentPosition, currentWaypointPosition) > 0.1f)
        {

            Debug.Log("now");

                // Each frame moves 7.8% of the remaining distance, so the token slows as it nears
                // the waypoint and counts as arrived within 0.1 units; speed plays no part in
                // this.
                transform.position = Vector3.Lerp(currentPosition, currentWaypointPosition, 0.078f);

        }
        else
        {
            // The last step of a roll pauses on its own, so it takes no wait.
            if (currentWaypoint.waitSeconds > 0 && number_of_move > 1)
            {
                Pause();
                // Pause toggles, so pausing here and invoking Pause after the delay resumes the
                // walk.
                Invoke("Pause", currentWaypoint.waitSeconds);
            }


            // speed up/ down
            if (currentWaypoint.speedOut > 0)
            {
                speedStorage = speed;
                speed = currentWaypoint.speedOut;
            }
            else if (speedStorage != 0)
            {
                speed = speedStorage;
                speedStorage = 0;
            }
            NextWaypoint();
        }
    }

    public void NextWaypoint()
    {
        if (isCircular)
        {
            Debug.Log("length" + wayPoints.Length);
            if (!inReverse)
            {
                // Forward wrap: the last index is followed by 0.
                currentIndex = currentIndex + 1 >= wayPoints.Length ? 0 : currentIndex + 1;   //If index is greater than 36 then 0
            }

            else
            {
                // Reverse wrap: index 0 is followed by the last index.
                currentIndex = currentIndex == 0 ? wayPoints.Length - 1 : currentIndex - 1;  //If index is 0 then 36
            }


        }
        else
        {
            // Ping-pong mode turns around at the array end or at index 1 (or at 0, where it
            // starts), so index 0 is never reached going backwards.
            if (!inReverse && currentIndex + 1 >= wayPoints.Length || inReverse && currentIndex <= 1)
            {
                inReverse = !inReverse;
            }

            currentIndex = !inReverse ? currentIndex + 1 : currentIndex - 1;
        }

        number_of_move--;                   // barker for moving, when it reach 0, the moving process will be stop.

        
        // Uses the index after the step; StepAnimation lights that square's marker.
        StartCoroutine(StepAnimation());    //Step Animation start


        //Rotation Direction is here
        if (currentIndex >= 10 && currentIndex <= 18)
        {
           
            gameObject.transform.rotation = Quaternion.Euler(0f, 0f, -115f);

        }
        else if (currentIndex >= 19 && currentIndex <= 27)
        {

            gameObject.transform.rotation = Quaternion.Euler(0f, 0f, -190f);

        }
        else if (currentIndex >= 28 && currentIndex <= 36)
        {
            
            gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 100f);

        }
        else
        {
            gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }


        // Set before the salary and landing checks so the token next heads for the square it has
        // just counted.
        currentWaypoint = wayPoints[currentIndex];

        //Start Salary update here

        if (currentIndex == 1)
        {

            // Each later pass over index 1 pays 1000 to player 1.
            if (firstmove1)
            {
                TotalAmountProperty.p1amount += 1000;
                TotalAmountProperty.alluseramount_update();

                dbcall.callmeStartEff();


            }
            else
            {
                firstmove1 = true;
            }

        }
        // End salary update

        if (number_of_move <= 0)
        {
            Pause();
            // Index 0 and the last square share landing number 36, so gettheCard receives 35 for
            // them.
            currIn = currentIndex;

            if (currIn == 0)
            {
                currIn = 36;
            }


            if (currIn == 1)
            {
                // Landing on index 1 gives no card and lets the next roll happen.
                DiceRolling.rollnow = true;

            }
            else
            {            

                dbcall.gettheCard(currIn-1);

            }

            mccCall.colorChangeNow(currentIndex);           //Play the animation


            Debug.Log("my current index is" + currentIndex);

            GetComponent<Animator>().Play("pidle");


        }

    }

    IEnumerator StepAnimation()                 //For Step animation
    {

        // Index 0 is the last square, so it lights the last marker.
        int step = (currentIndex == 0 ? stepani.Length : currentIndex) - 1;
        stepani[step].SetActive(true);

        yield return new WaitForSeconds(0.2f);

        stepani[step].SetActive(false);
    }

}
