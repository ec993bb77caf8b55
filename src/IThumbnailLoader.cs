using System;
using UnityEngine;

/// <summary>
/// Loads robot thumbnails by their key and hands each over when it arrives.
/// </summary>
internal interface IThumbnailLoader
{
	void lqo(string key, Action<Texture2D> onLoaded);
}
