using System;
using UnityEngine;

/// <summary>
/// Loads robot thumbnails from the resources.
/// </summary>
internal sealed class ThumbnailLoader : IThumbnailLoader
{
	public void LoadThumbnail(string key, Action<Texture2D> onLoaded)
	{
		onLoaded(Resources.Load<Texture2D>(key));
	}
}
