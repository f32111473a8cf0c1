using UnityEngine;
using System.Collections;

using System.Collections.Generic;


using System.Xml.Serialization;





/// <summary>
/// Same walk as Mover1, for player 2, with its own static move and firstmove2 flags.
/// </summary>
public class Mover2 : MonoBehaviour
{
  
    /// <summary>
    /// Static, so setting Mover2.move from outside starts one move, cleared by Update on that same
    /// frame.
    /// </summary>
    public static bool move = true,firstmove2=true;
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
        // The first arrival at index 1 only arms the salary.
        firstmove2 = false;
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
            // Zero-based roll: 4 gives 5 steps.
            number_of_move = DiceRolling.numbermove + 1;   //Add by 1 as it comes from 0
            // Toggle; it pairs with the Pause at the end of the walk.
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

                // Moves 7.8% of the gap each frame; arrival within 0.1 units.
                transform.position = Vector3.Lerp(currentPosition, currentWaypointPosition, 0.078f);

        }
        else
        {
            // The last step of a roll pauses on its own, so it takes no wait.
            if (currentWaypoint.waitSeconds > 0 && number_of_move > 1)
            {
                Pause();
                // Pause toggles, so this delayed call resumes the walk.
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
                // Forward wrap from the last index to 0.
                currentIndex = currentIndex + 1 >= wayPoints.Length ? 0 : currentIndex + 1;   //If index is greater than 36 then 0
            }

            else
            {
                // Reverse wrap from 0 to the last index.
                currentIndex = currentIndex == 0 ? wayPoints.Length - 1 : currentIndex - 1;  //If index is 0 then 36
            }


        }
        else
        {
            // Ping-pong turns at the end or at index 1 (or at 0, where it starts).
            if (!inReverse && currentIndex + 1 >= wayPoints.Length || inReverse && currentIndex <= 1)
            {
                inReverse = !inReverse;
            }

            currentIndex = !inReverse ? currentIndex + 1 : currentIndex - 1;
        }

        number_of_move--;                   // barker for moving, when it reach 0, the moving process will be stop.
 
        // StepAnimation lights the marker of the square stepped to.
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


        // Set before the salary and landing checks.
        currentWaypoint = wayPoints[currentIndex];

        //Start Salary update here

        if (currentIndex == 1)
        {

            // Later passes over index 1 pay 1000 to player 2.
            if (firstmove2)
            {
                TotalAmountProperty.p2amount += 1000;
                TotalAmountProperty.alluseramount_update();

                dbcall.callmeStartEff();
            }
            else
            {
                firstmove2 = true;
            }

        }
        // End salary update

        if (number_of_move <= 0)
        {
            Pause();
            currIn = currentIndex;

            // Index 0 maps to landing number 36, so card 35.
            if (currIn == 0)
            {
                currIn = 36;
            }


            if (currIn == 1)
            {
                // Landing on index 1 skips the card and allows the next roll.
                DiceRolling.rollnow = true;

            }
            else
            {

                dbcall.gettheCard(currIn-1);                 //buy cards executing here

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
