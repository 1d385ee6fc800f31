using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio {
	/// <summary>
	/// Implemented by listeners for Master Audio custom events. ReceiveEvent gets the event name
	/// and the world position it was fired from.
	/// </summary>
	public interface ICustomEventReceiver {
		void CheckForIllegalCustomEvents();
		void ReceiveEvent(string customEventName, Vector3 originPoint);
		bool SubscribesToEvent(string customEventName);
		/// <summary>
		/// Call this if adding this Listener at runtime
		/// </summary>
		void RegisterReceiver();
		/// <summary>
		/// Call this if removing this Listener at runtime
		/// </summary>
		void UnregisterReceiver();
		IList<AudioEventGroup> GetAllEvents();
	}
}
