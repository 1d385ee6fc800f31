/*
 * Lets an object raise an event before one of its properties changes.
 */
namespace Newtonsoft.Json.ObservableSupport
{
  public interface INotifyPropertyChanging
  {
    event PropertyChangingEventHandler PropertyChanging;
  }
}
