// Stand-in for the UI widget library's controls and events (UIButtonColor, UIButton, UIInput, UISlider, UIEventListener, UICamera): each keeps its state and passes selection on as the library's messages.
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled
	}

	GameObject _tweenTarget;

	/// <summary>The object the button's look applies to; its own object unless set.</summary>
	public GameObject tweenTarget
	{
		get { return _tweenTarget != null ? _tweenTarget : gameObject; }
		set { _tweenTarget = value; }
	}

	public State state { get; set; }
}

public class UIButton : UIButtonColor
{
	bool _isEnabled = true;

	/// <summary>A disabled button takes no clicks: its collider, if it has one, is switched off with it.</summary>
	public bool isEnabled
	{
		get
		{
			Collider collider = GetComponent<Collider>();
			return enabled && (collider != null ? collider.enabled : _isEnabled);
		}
		set
		{
			_isEnabled = value;
			Collider collider = GetComponent<Collider>();
			if (collider != null)
				collider.enabled = value;
			state = value ? State.Normal : State.Disabled;
		}
	}
}

/// <summary>A text input. Selecting it sends OnSelect to its object, which its UIEventListener passes on.</summary>
public class UIInput : MonoBehaviour
{
	string _value = "";
	bool _selected;

	/// <summary>The input most recently selected or edited.</summary>
	public static UIInput current { get; private set; }

	public string value
	{
		get { return _value; }
		set
		{
			_value = value ?? "";
			current = this;
		}
	}

	public bool isSelected
	{
		get { return _selected; }
		set
		{
			if (_selected != value)
				gameObject.SendMessage("OnSelect", value);
		}
	}

	void Awake()
	{
		// The input's object carries the listener that relays its selection, as in the view's prefab.
		if (GetComponent<UIEventListener>() == null)
			gameObject.AddComponent<UIEventListener>();
	}

	void OnSelect(bool selected)
	{
		_selected = selected;
		if (selected)
			current = this;
	}
}

public class UISlider : MonoBehaviour
{
	float _value;

	public float value
	{
		get { return _value; }
		set { _value = Mathf.Clamp01(value); }
	}

	/// <summary>Nothing is drawn, so the thumb is always where the value puts it.</summary>
	public void ForceUpdate()
	{
	}
}

/// <summary>Passes the library's messages on its object to the delegates set on it.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate(GameObject go, bool state);

	public BoolDelegate onSelect;

	void OnSelect(bool selected)
	{
		if (onSelect != null)
			onSelect(gameObject, selected);
	}
}

/// <summary>The UI's camera. The scene has one; the stand-in makes it when it is first asked for.</summary>
public class UICamera : MonoBehaviour
{
	static UICamera _main;

	public static Camera mainCamera
	{
		get
		{
			if (_main == null)
				_main = new GameObject("UICamera").AddComponent<UICamera>();
			return _main.GetComponent<Camera>();
		}
	}

	void Awake()
	{
		if (_main == null)
			_main = this;
		if (GetComponent<Camera>() == null)
			gameObject.AddComponent<Camera>();
	}
}
