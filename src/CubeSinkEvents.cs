using System;

/// <summary>
/// Reports the bay whose robot just had cubes sunk into it.
/// </summary>
internal sealed class CubeSinkEvents
{
	Action<uint> cubesSunk = delegate { };

	public void AddCubesSunkListener(Action<uint> listener)
	{
		cubesSunk += listener;
	}
}
