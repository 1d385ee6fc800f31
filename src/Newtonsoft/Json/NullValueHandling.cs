/*
 * Chooses whether null values are included or skipped during serialization.
 */
namespace Newtonsoft.Json
{
  public enum NullValueHandling
  {
    Include,
    Ignore,
  }
}
