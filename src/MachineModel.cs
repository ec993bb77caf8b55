using System;
using UnityEngine;

/// <summary>
/// A machine's cubes, as the damage area holds them. Read from a robot's machine data, each cube
/// takes seven bytes: its type id (four, little-endian), then its grid x, y and z (a signed byte
/// each).
/// </summary>
internal class MachineModel
{
	readonly byte[] _data = new byte[0];

	public MachineModel()
	{
	}

	public MachineModel(byte[] data)
	{
		_data = data;
	}

	public int GetCubeCount()
	{
		return _data.Length / 7;
	}

	public CubeTypeID GetCubeType(int index)
	{
		return BitConverter.ToUInt32(_data, index * 7);
	}

	public Vector3 GetCubePosition(int index)
	{
		return new Vector3((sbyte)_data[index * 7 + 4], (sbyte)_data[index * 7 + 5], (sbyte)_data[index * 7 + 6]);
	}
}
