/*
 * Holds a tile's ID with its current and solved grid cells; isCorrectPos compares the two exactly,
 * and completion checks rely on it.
 */
using UnityEngine;

public class Tile_Script : MonoBehaviour
{
    public Vector3 moveFrom;
    public Vector3 moveTo;
    public Vector2 currentPosition = new Vector2();
    public Vector2 correctPosition = new Vector2();
    public int ID;
    public float lerpFactor;

    public bool isCorrectPos()
    {
        return currentPosition == correctPosition;
    }
}
