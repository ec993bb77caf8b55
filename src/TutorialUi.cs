using UnityEngine;

internal static class TutorialUi
{
	/// <summary>
	/// Shows the first-move hint.
	/// </summary>
	public static void fzk()
	{
		new GameObject("FirstMoveHint");
		Debug.Log("first move hint shown");
	}
}
