using UnityEngine;

/// <summary>
/// The transform of each target.
/// </summary>
internal sealed class TransformProvider : TargetTable<Transform>
{
}
