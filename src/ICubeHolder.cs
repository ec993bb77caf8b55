/*
 * Holds the selected cube id and rotation, and offers an event for changes to the selection.
 */
using System;

public interface ICubeHolder
{
    event Action<CubeTypeID> OnCubeSelectedChanged;
    CubeTypeID selectedCubeID { get; set; }
    int currentRotation { get; set; }
}
