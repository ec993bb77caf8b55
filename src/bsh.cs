using System;

/// <summary>
/// Reports the bay whose robot just had cubes sunk into it.
/// </summary>
internal sealed class bsh
{
	Action<uint> cubesSunk = delegate { };

	public void abov(Action<uint> listener)
	{
		cubesSunk += listener;
	}
}
