/*
 * Maps a .NET type to the contract describing how it is serialized.
 */
namespace Newtonsoft.Json.Serialization
{
  public interface IContractResolver
  {
    JsonContract ResolveContract(System.Type type);
  }
}
