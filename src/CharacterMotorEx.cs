using UnityEngine;

/// <summary>
/// The motor of the on-foot character.
/// </summary>
public class CharacterMotorEx : MonoBehaviour
{
}
