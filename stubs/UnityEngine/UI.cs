// Stand-in for Unity's engine: the UI components (UnityEngine.UI), UnityEvent (UnityEngine.Events) and the empty
// UnityEngine.Rendering namespace. Nothing is drawn; Engine.Click / Engine.Type / Engine.Screen use these.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering { internal static class Placeholder { } }

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract class UnityEventBase
	{
		internal List<Delegate> listeners = new List<Delegate>();
		protected void Call(params object[] args)
		{
			foreach (Delegate d in listeners.ToArray())
				try { d.DynamicInvoke(args); } catch (Exception e) { Engine.Error(e); }
		}
		// A copy for Instantiate: listeners on objects of the cloned hierarchy move to their clones.
		internal UnityEventBase Copy(Dictionary<object, object> map)
		{
			// Listeners added with AddListener are copied and moved onto their clones here, while
			// Unity's Instantiate keeps only the persistent listeners set in the inspector.
			UnityEventBase e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
			foreach (Delegate d in listeners)
			{
				object clone;
				e.listeners.Add(d.Target != null && map.TryGetValue(d.Target, out clone) ? Delegate.CreateDelegate(d.GetType(), clone, d.Method) : d);
			}
			return e;
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { Call(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { Call(arg0); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : MonoBehaviour { public Color color = Color.white; }

	public class Text : Graphic { public string text = ""; }

	public class Image : Graphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		public enum OriginVertical { Bottom, Top }
		public Sprite sprite;
		public Type type;
		public FillMethod fillMethod;
		public int fillOrigin;
		public float fillAmount = 1;
	}

	public class Selectable : MonoBehaviour { public bool interactable = true; }

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class InputField : Selectable { public string text = ""; }

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		[SerializeField] float m_Value;
		// As in Unity, kept between minValue and maxValue: 0 and 1, since the game sets no others.
		public float value
		{
			get { return m_Value; }
			set
			{
				value = Mathf.Clamp01(value);
				if (value == m_Value) return;
				m_Value = value;
				if (!Engine.building) onValueChanged.Invoke(value);
			}
		}
	}

	public class ScrollRect : MonoBehaviour
	{
		public float horizontalNormalizedPosition;
	}
}
