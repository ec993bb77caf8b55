using UnityEngine;

/// <summary>
/// The behaviour on a built cube's object.
/// </summary>
internal class CubeInstance : MonoBehaviour
{
}
