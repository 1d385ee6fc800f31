using System.Collections.Generic;

namespace Newtonsoft.Json.Linq
{
  /// <summary>
  /// Enumerable of JToken types that can also be indexed by key, yielding JToken sequences.
  /// </summary>
  public interface IJEnumerable<T> : IEnumerable<T>, System.Collections.IEnumerable where T : JToken
  {
    IJEnumerable<JToken> this[object key] { get; }
  }
}
