// Stand-in for the GoKit tween library: Go.to tweens the named Color property or field of the
// target from its current value to the end value over the duration, one step per frame
// (Engine.AfterFrame). The target being destroyed or Tween.destroy stops it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Go
{
	public static Tween to(object target, float duration, TweenConfig config)
	{
		return new Tween(target, duration, config);
	}
}

public class TweenConfig
{
	internal class ColorProp
	{
		public string name;
		public Color start, end;
		public bool isRelative;
	}

	internal readonly List<ColorProp> props = new List<ColorProp>();

	public TweenConfig colorProp(string propertyName, Color endValue, bool isRelative)
	{
		props.Add(new TweenConfig.ColorProp { name = propertyName, end = endValue, isRelative = isRelative });
		return this;
	}
}

public class Tween
{
	private readonly object target;
	private readonly float duration;
	private readonly TweenConfig config;
	private bool started;
	private float elapsed;

	internal Tween(object target, float duration, TweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		this.config = config;
		Engine.AfterFrame += Step;
	}

	public void destroy()
	{
		Engine.AfterFrame -= Step;
	}

	private void Step()
	{
		if (target is UnityEngine.Object unityObject && unityObject == null)
		{
			destroy();
			return;
		}
		elapsed += Time.deltaTime;
		float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
		foreach (TweenConfig.ColorProp prop in config.props)
		{
			if (!started)
				prop.start = (Color)Get(prop.name);
			Set(prop.name, Color.Lerp(prop.start, prop.isRelative ? prop.start + prop.end : prop.end, t));
		}
		started = true;
		if (t >= 1f)
			destroy();
	}

	private object Get(string name)
	{
		PropertyInfo p = target.GetType().GetProperty(name);
		return p != null ? p.GetValue(target, null) : target.GetType().GetField(name).GetValue(target);
	}

	private void Set(string name, object value)
	{
		PropertyInfo p = target.GetType().GetProperty(name);
		if (p != null)
			p.SetValue(target, value, null);
		else
			target.GetType().GetField(name).SetValue(target, value);
	}
}

public class TweenFlow
{
}
