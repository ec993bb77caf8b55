using System;

/// <summary>
/// What an error window shows: its texts and what its main and alternative buttons do.
/// </summary>
internal sealed class GenericErrorData
{
	public readonly string header;
	public readonly string body;
	public readonly string buttonText;
	public readonly string alternativeButtonText;
	public readonly Action onButton;
	public readonly Action onAlternativeButton;

	public GenericErrorData(string header, string body, string buttonText, Action onButton)
		: this(header, body, buttonText, null, onButton, null)
	{
	}

	public GenericErrorData(string header, string body, string buttonText, string alternativeButtonText, Action onButton, Action onAlternativeButton)
	{
		this.header = header;
		this.body = body;
		this.buttonText = buttonText;
		this.alternativeButtonText = alternativeButtonText;
		this.onButton = onButton;
		this.onAlternativeButton = onAlternativeButton;
	}
}
