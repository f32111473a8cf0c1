using UnityEngine;

/// <summary>
/// One of the board's 36 squares that the tokens walk to.
/// </summary>
public class Waypoint : MonoBehaviour
{
    public float waitSeconds;
    public float speedOut;
}
