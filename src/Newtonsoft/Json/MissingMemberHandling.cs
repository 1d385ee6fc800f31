/*
 * Chooses whether unknown JSON members are ignored or raise an error during deserialization.
 */
namespace Newtonsoft.Json
{
  public enum MissingMemberHandling
  {
    Ignore,
    Error,
  }
}
