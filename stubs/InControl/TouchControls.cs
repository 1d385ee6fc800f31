// Stand-ins for InControl's on-screen touch controls: components that keep what is set on them
// (the device itself is driven by the host, see InputDevice).
using UnityEngine;

namespace InControl
{
	[System.Serializable]
	public class TouchSprite
	{
		public Sprite IdleSprite;
		public Sprite BusySprite;
	}

	public class TouchButtonControl : MonoBehaviour
	{
		public Vector2 Offset;
		public TouchSprite button = new TouchSprite();
	}

	public class TouchStickControl : MonoBehaviour
	{
		public Vector2 Offset;
		public float knobRange;
		public bool snapToInitialTouch;
	}
}
