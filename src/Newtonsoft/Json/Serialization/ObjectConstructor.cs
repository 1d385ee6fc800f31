/*
 * Delegate that builds an object from a variable list of constructor arguments.
 */
namespace Newtonsoft.Json.Serialization
{
  public delegate object ObjectConstructor<T>(params object[] args);
}
