/*
 * Marks a member as optional, required but nullable, or required and non-null.
 */
namespace Newtonsoft.Json
{
  public enum Required
  {
    Default,
    AllowNull,
    Always,
  }
}
