/*
 * Graph node that passes its neighbours to a visitor callback.
 */
using System;

public interface IGraphNode<T>
{
    void VisitNeighbours(Action<T> visitor);
}
