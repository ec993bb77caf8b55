using System.IO;
using UnityEngine;

/// <summary>
/// A body's position, rotation and centre of mass with an aim point at a time, packed into bytes.
/// </summary>
internal sealed class BodySnapshot
{
	Rigidbody _body;
	Vector3 _centerOfMass;
	Vector3 _aimPoint;
	float _time;

	public BodySnapshot(Rigidbody body, Vector3 centerOfMass, Vector3 aimPoint, float time)
	{
		_body = body;
		_centerOfMass = centerOfMass;
		_aimPoint = aimPoint;
		_time = time;
	}

	public byte[] ToBytes()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		Write(writer, _body.position);
		writer.Write(_body.rotation.x);
		writer.Write(_body.rotation.y);
		writer.Write(_body.rotation.z);
		writer.Write(_body.rotation.w);
		Write(writer, _centerOfMass);
		Write(writer, _aimPoint);
		writer.Write(_time);
		return stream.ToArray();
	}

	static void Write(BinaryWriter writer, Vector3 value)
	{
		writer.Write(value.x);
		writer.Write(value.y);
		writer.Write(value.z);
	}
}
