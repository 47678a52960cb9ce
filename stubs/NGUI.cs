// Stand-in for NGUI's tweens (outside code that no registry serves), written from the calls in
// MainMenu, LifterSelection and UIControllerPara: from, to, duration, PlayForward / PlayReverse on
// unscaled time (panels still move while Time.timeScale is 0), and onFinished.
// Left out: curves, styles, delays, tween groups and the rest of NGUI.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A call of a method, private too, on a target, kept to be made later.</summary>
public class EventDelegate
{
	readonly MonoBehaviour target;
	readonly string methodName;

	public EventDelegate (MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute ()
	{
		if (target)
			target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (target, null);
	}
}

/// <summary>Runs while enabled, from its place towards the end its direction says; there it stops and calls onFinished.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();
	float factor;
	float direction = 1;

	public void PlayForward () { Play (1); }
	public void PlayReverse () { Play (-1); }

	void Play (float towards)
	{
		direction = towards;
		enabled = true;
	}

	void Update ()
	{
		factor = Mathf.Clamp (factor + direction * Time.unscaledDeltaTime / duration, 0, 1);
		Sample (factor);
		if (factor == (direction > 0 ? 1 : 0)) {
			enabled = false;
			foreach (EventDelegate d in onFinished.ToArray ())
				d.Execute ();
		}
	}

	protected abstract void Sample (float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample (float f) { transform.localPosition = from + (to - from) * f; }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample (float f) { transform.localRotation = Quaternion.Euler (from + (to - from) * f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample (float f) { transform.localScale = from + (to - from) * f; }
}

public class TweenVolume : UITweener
{
	public float from, to = 1;
	protected override void Sample (float f) { GetComponent<AudioSource> ().volume = Mathf.Lerp (from, to, f); }
}

public class TweenFOV : UITweener
{
	public float from = 60, to = 60;
	protected override void Sample (float f) { GetComponent<Camera> ().fieldOfView = Mathf.Lerp (from, to, f); }
}
