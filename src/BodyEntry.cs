using UnityEngine;

/// <summary>
/// One tracked hit body.
/// </summary>
internal sealed class BodyEntry
{
	public Rigidbody body;
}
