/*
 * Holds the color, shape and number that the game compares when two cards stack.
 */
using UnityEngine;

public class CardScript : MonoBehaviour
{
    public COLOR color;
    public SHAPE shape;
    public int number;
    public enum COLOR{
        YELLOW, RED, GREEN, PINK
    }
    public enum SHAPE{
        CIRCLE, SQUARE, STAR, TRIANGLE
    }

}
