// Stand-in for NGUI, the UI library the game's menus are built with (not served by any registry):
// widgets, labels and sprites, bars, scroll views, tweens and springs that really move what they move
// over time and then run their onFinished, event delegates, the UI camera's touches, and the button
// components a scene wires its handlers with (UIButton onClick, UIEventTrigger onPress/onRelease).
// Only the members the game's scripts and the host call.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go) go.SetActive(state);
	}
}

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

/// <summary>A callback, or a method (public or not) of a script with an optional argument.</summary>
public class EventDelegate
{
	public delegate void Callback();
	Callback callback;
	MonoBehaviour target;
	string methodName;
	object argument;

	public EventDelegate(Callback callback) { this.callback = callback; }
	public EventDelegate(MonoBehaviour target, string methodName, object argument)
	{
		this.target = target;
		this.methodName = methodName;
		this.argument = argument;
	}

	public void Execute()
	{
		if (callback != null) callback();
		else if (target != null && !target.Call(methodName, argument)) Debug.LogError(target.GetType().Name + " has no method " + methodName);
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}

	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
	public Vector4 baseClipRegion;
}

/// <summary>Dragging sets the value from where the touch is along the bar (local x, 0 to 1); releasing ends the drag.</summary>
public class UIProgressBar : MonoBehaviour
{
	public delegate void OnDragFinished();
	public OnDragFinished onDragFinished;
	float mValue = 1;
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }

	void OnDrag(Vector2 delta)
	{
		value = transform.InverseTransformPoint(UICamera.lastTouchPosition).x;
	}

	void OnPress(bool pressed)
	{
		if (!pressed && onDragFinished != null) onDragFinished();
	}
}

public class UIScrollBar : UIProgressBar
{
	float mSize = 1;
	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

/// <summary>A dragged view follows the touch; on release a UICenterOnChild below it centres the nearest child.</summary>
public class UIScrollView : MonoBehaviour
{
	void OnDrag(Vector2 delta)
	{
		transform.localPosition = transform.localPosition + new Vector3(delta.x, 0, 0);
	}

	void OnPress(bool pressed)
	{
		if (pressed) return;
		foreach (UICenterOnChild c in GetComponentsInChildren<UICenterOnChild>()) c.Recenter();
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public GameObject centeredObject;
	public SpringPanel.OnFinished onFinished;

	public void Recenter()
	{
		Transform view = transform;
		while (view != null && view.GetComponent<UIScrollView>() == null) view = view.parent;
		if (view == null) return;
		Vector3 center = view.parent != null ? view.parent.position : Vector3.zero;
		Transform best = null;
		foreach (Transform child in transform)
			if (child.gameObject.activeInHierarchy && (best == null || Mathf.Abs(child.position.x - center.x) < Mathf.Abs(best.position.x - center.x)))
				best = child;
		if (best == null) return;
		centeredObject = best.gameObject;
		SpringPanel sp = SpringPanel.Begin(view.gameObject, view.localPosition - new Vector3(best.position.x - center.x, 0, 0), 8f);
		sp.onFinished = onFinished;
	}
}

/// <summary>Moves its object's local position towards the target, then runs onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();
	public OnFinished onFinished;
	public Vector3 target;
	public float strength = 10;

	void Update()
	{
		float t = 1 - (float)System.Math.Exp(-strength * Time.unscaledDeltaTime);
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, t);
		if ((transform.localPosition - target).magnitude < 0.5f)
		{
			transform.localPosition = target;
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}

/// <summary>Runs from 0 to 1 (or back) over duration in real time, then runs onFinished.</summary>
public abstract class UITweener : MonoBehaviour
{
	public int tweenGroup;
	public float duration = 1;
	public AnimationOrTween.Direction direction = AnimationOrTween.Direction.Forward;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	protected float factor;

	void Update()
	{
		factor = Mathf.Clamp01(factor + (int)direction * Time.unscaledDeltaTime / Mathf.Max(duration, 0.0001f));
		Sample(factor);
		if ((direction == AnimationOrTween.Direction.Forward && factor >= 1) || (direction == AnimationOrTween.Direction.Reverse && factor <= 0))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	public void Play(bool forward)
	{
		direction = forward ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = direction == AnimationOrTween.Direction.Forward ? 0 : 1;
		Sample(factor);
	}

	protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f) { transform.localPosition = from + (to - from) * f; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tp = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tp.from = go.transform.localPosition;
		tp.to = pos;
		tp.duration = duration;
		tp.onFinished = new List<EventDelegate>();
		tp.direction = AnimationOrTween.Direction.Forward;
		tp.factor = 0;
		tp.enabled = true;
		return tp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void Sample(float f)
	{
		float a = from + (to - from) * f;
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = a;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.alpha = a;
	}
}

/// <summary>Plays the target's tweens of one group, as a button in the scene would.</summary>
public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public bool includeChildren, resetOnPlay;

	/// <summary>On a button, a click plays the tweens forward.</summary>
	void OnClick() { Play(true); }

	public void Play(bool forward)
	{
		GameObject target = tweenTarget ?? gameObject;
		if (target == null || !target.activeInHierarchy) return;
		UITweener[] tweens = includeChildren ? target.GetComponentsInChildren<UITweener>(true) : new[] { target.GetComponent<UITweener>() };
		foreach (UITweener tw in tweens)
		{
			if (tw == null || tw.tweenGroup != tweenGroup) continue;
			tw.Play(forward);
			if (resetOnPlay) tw.ResetToBeginning();
		}
	}
}

/// <summary>The UI camera: touches by id, with the object each one is over.</summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject current;
		public Vector2 pos;
	}

	public static Camera currentCamera;
	public static Dictionary<int, MouseOrTouch> mTouches = new Dictionary<int, MouseOrTouch>();
	public static Vector3 lastTouchPosition;

	void Awake() { currentCamera = GetComponent<Camera>(); }

	/// <summary>Screen and UI world coincide, so the hit point is the screen point.</summary>
	public static bool Raycast(Vector3 inPos, ref RaycastHit hit)
	{
		hit.point = inPos;
		return true;
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	void OnClick() { EventDelegate.Execute(onClick); }
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	void OnPress(bool pressed) { EventDelegate.Execute(pressed ? onPress : onRelease); }
}
