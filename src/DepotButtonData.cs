/*
 * Holds a button's screen position together with its row and column.
 */
using UnityEngine;

public struct DepotButtonData
{
    private Vector2 position;
    private int row;
    private int column;
}
