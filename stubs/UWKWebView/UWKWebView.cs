// Stand-in for the embedded web-view library's view component (UWKWebView): a component that shows web content; nothing is drawn.
using UnityEngine;

public class UWKWebView : MonoBehaviour
{
}
