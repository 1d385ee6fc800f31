/*
 * Delegate signature for handlers notified when a new item is being added.
 */
namespace Newtonsoft.Json.ObservableSupport
{
  public delegate void AddingNewEventHandler(object sender, AddingNewEventArgs e);
}
