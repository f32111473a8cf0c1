using UnityEngine;

/// <summary>
/// Marks the square that a token landed on; the square marked before turns white again.
/// </summary>
public class MoveColorChanger : MonoBehaviour
{
    public SpriteRenderer[] squares;
    int marked = -1;

    /// <summary>
    /// index as the movers pass it: the square is index - 1, and index 0 is the last square.
    /// </summary>
    public void colorChangeNow(int index)
    {
        if (marked >= 0)
        {
            squares[marked].color = new Color32(255, 255, 255, 255);
        }
        marked = (index == 0 ? squares.Length : index) - 1;
        squares[marked].color = new Color32(255, 214, 0, 255);
    }
}
