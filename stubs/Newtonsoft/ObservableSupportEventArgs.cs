// Stand-ins for Json.NET's ObservableSupport event arguments, used by the vendored handlers in
// src/Newtonsoft/Json/ObservableSupport. Compiled into the game assembly.
namespace Newtonsoft.Json.ObservableSupport
{
	public class AddingNewEventArgs : System.EventArgs
	{
	}

	public class NotifyCollectionChangedEventArgs : System.EventArgs
	{
	}

	public class PropertyChangingEventArgs : System.EventArgs
	{
	}
}
