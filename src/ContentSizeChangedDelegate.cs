/// <summary>
/// Callback that receives a web view along with its new width and height.
/// </summary>
public delegate void ContentSizeChangedDelegate(UWKWebView view, int width, int height);
