// Stand-in for InControl's InputManager: one device, driven by the host's stick/hold/release/menu
// commands (and by tests) instead of touches and pads.
namespace InControl
{
	public static class InputManager
	{
		public static InputDevice ActiveDevice { get; private set; }

		static InputManager()
		{
			Reset();
		}

		public static void Reset()
		{
			ActiveDevice = new InputDevice();
		}
	}
}
