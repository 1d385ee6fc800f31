/*
 * Selects whether the JSON that gets written is compact or indented.
 */
namespace Newtonsoft.Json
{
  public enum Formatting
  {
    None,
    Indented,
  }
}
