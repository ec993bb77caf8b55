using System;
using UnityEngine;

/// <summary>
/// Loads robot thumbnails by their key and hands each over when it arrives.
/// </summary>
internal interface IThumbnailLoader
{
	void LoadThumbnail(string key, Action<Texture2D> onLoaded);
}
