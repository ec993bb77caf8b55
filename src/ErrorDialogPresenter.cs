using UnityEngine;

/// <summary>
/// Shows an error dialog with the error's title and body, and reports it as the error window does.
/// </summary>
internal sealed class ErrorDialogPresenter
{
	public void ShowErrorWindow(GenericErrorData data)
	{
		new GameObject("ErrorDialog").AddComponent<UILabel>().text = data.header + ": " + data.body;
		ErrorWindow.ShowErrorWindow(data, true);
	}
}
