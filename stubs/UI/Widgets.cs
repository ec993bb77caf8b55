// Stand-in for the UI widget library's drawn widgets (UIWidget, UILabel, UISprite, UITexture, UIPanel): each keeps what it is given to show.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int height = 100;
}

/// <summary>A text label; the host's screen prints the text of each active one.</summary>
public class UILabel : UIWidget
{
	public string text { get; set; }
}

public class UISprite : UIWidget
{
	public string spriteName { get; set; }
}

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }
}

public class UIPanel : MonoBehaviour
{
	float _alpha = 1f;

	public float alpha
	{
		get { return _alpha; }
		set { _alpha = Mathf.Clamp01(value); }
	}
}
