// Stand-in for InControl's InputDevice: a left stick, three action buttons and a menu button whose
// state is set from outside; a press shows as WasPressed during the next frame.
using UnityEngine;

namespace InControl
{
	public class InputDevice
	{
		public readonly InputControl LeftStickX = new InputControl();
		public readonly InputControl LeftStickY = new InputControl();
		public readonly InputControl Action1 = new InputControl();
		public readonly InputControl Action2 = new InputControl();
		public readonly InputControl Action3 = new InputControl();
		private int menuFrame = -1;

		public bool MenuWasPressed
		{
			get { return menuFrame == Time.frameCount; }
		}

		public void SetStick(float x, float y)
		{
			LeftStickX.Set(x);
			LeftStickY.Set(y);
		}

		public void SetButton(string name, bool down)
		{
			InputControl control = name == "Action1" ? Action1 : name == "Action2" ? Action2 : name == "Action3" ? Action3 : null;
			if (control == null)
				Engine.Print("[input] no button " + name);
			else
				control.Set(down ? 1f : 0f);
		}

		public void PressMenu()
		{
			menuFrame = InputControl.NextFrame;
		}
	}

	public class InputControl
	{
		private int pressFrame = -1;

		public float Value { get; private set; }

		public bool IsPressed
		{
			get { return Value != 0f; }
		}

		public bool WasPressed
		{
			get { return pressFrame == Time.frameCount; }
		}

		internal void Set(float value)
		{
			bool was = IsPressed;
			Value = value;
			if (!was && IsPressed)
				pressFrame = NextFrame;
		}

		// The frame that the host's next step runs.
		internal static int NextFrame
		{
			get { return Time.frameCount + 1; }
		}

		public static implicit operator float(InputControl control)
		{
			return control.Value;
		}
	}
}
