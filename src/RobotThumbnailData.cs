/*
 * Holds a bay slot, file name, content type and texture for one thumbnail upload, fixed at
 * construction; the upload request sends only the texture's width and height.
 */
using UnityEngine;

/// <summary>
/// A bay's robot thumbnail to upload.
/// </summary>
internal sealed class RobotThumbnailData
{
	public readonly uint slot;
	public readonly string fileName;
	public readonly string contentType;
	public readonly Texture2D thumbnail;

	public RobotThumbnailData(uint slot, string fileName, string contentType, Texture2D thumbnail)
	{
		this.slot = slot;
		this.fileName = fileName;
		this.contentType = contentType;
		this.thumbnail = thumbnail;
	}
}
