/*
 * Delegate signature that handlers of the CollectionChanged event must match.
 */
namespace Newtonsoft.Json.ObservableSupport
{
  public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
