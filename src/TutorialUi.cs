using UnityEngine;

internal static class TutorialUi
{
	/// <summary>
	/// Shows the first-move hint.
	/// </summary>
	public static void ShowFirstMoveHint()
	{
		new GameObject("FirstMoveHint");
		Debug.Log("first move hint shown");
	}

	/// <summary>
	/// Notes that the tech tree has been shown.
	/// </summary>
	public static void TrackTechTreeShown()
	{
		Debug.Log("tech tree shown");
	}

	/// <summary>
	/// Notes that the garage has been shown.
	/// </summary>
	public static void TrackGarageShown()
	{
		Debug.Log("garage shown");
	}

	/// <summary>
	/// Notes a garage bay bought at the price.
	/// </summary>
	public static void TrackSlotPurchase(uint price)
	{
		Debug.Log("garage bay bought for " + price);
	}
}
