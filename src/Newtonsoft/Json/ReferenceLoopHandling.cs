/*
 * Chooses what serialization does on a self-referencing loop: error, ignore or serialize.
 */
namespace Newtonsoft.Json
{
  public enum ReferenceLoopHandling
  {
    Error,
    Ignore,
    Serialize,
  }
}
