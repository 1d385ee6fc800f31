/*
 * Lets a collection raise an event describing changes to its contents.
 */
namespace Newtonsoft.Json.ObservableSupport
{
  public interface INotifyCollectionChanged
  {
    event NotifyCollectionChangedEventHandler CollectionChanged;
  }
}
