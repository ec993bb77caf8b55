using UnityEngine;

/// <summary>
/// Casts a ray through a target's cube grid, in the frame of the target's body, one cube a unit.
/// </summary>
internal static class VoxelRaycaster
{
	const float Step = 0.25f;

	public sealed class RaycastQuery
	{
		public Rigidbody Body;
		public Vector3 RayOrigin;
		public Vector3 Direction;
		public float Range;
		public DamageArea Grid;

		public void Reset(Vector3 origin, Rigidbody body, Vector3 rayOrigin, Vector3 direction, float range, DamageArea grid, TargetType type, Byte3? ignored)
		{
			Body = body;
			RayOrigin = rayOrigin;
			Direction = direction;
			Range = range;
			Grid = grid;
		}
	}

	public sealed class RaycastHit
	{
		public Byte3 OctreeNodePosition;
	}

	/// <summary>
	/// Walks the ray in short steps and stops at the first grid cell that holds a cube.
	/// </summary>
	public static bool Raycast(RaycastQuery query, ref RaycastHit hit)
	{
		Quaternion toGrid = Quaternion.Inverse(query.Body.rotation);
		for (float distance = 0f; distance <= query.Range; distance += Step)
		{
			Vector3 local = toGrid * (query.RayOrigin + query.Direction * distance - query.Body.position);
			Int3 cell = new Int3(Mathf.FloorToInt(local.x), Mathf.FloorToInt(local.y), Mathf.FloorToInt(local.z));
			if (query.Grid.IsInsideGrid(cell) && query.Grid.HasCube(cell))
			{
				hit.OctreeNodePosition = new Byte3((byte)cell.x, (byte)cell.y, (byte)cell.z);
				return true;
			}
		}
		return false;
	}
}
