/*
 * Options for converting DateTime values: local, UTC, unspecified or round-trip kind.
 */
namespace Newtonsoft.Json.Converters
{
  public enum JsonDateTimeSerializationMode
  {
    Local,
    Utc,
    Unspecified,
    RoundtripKind,
  }
}
