/*
 * List wrapper that also exposes the wrapped list as an object, for access.
 */
using System.Collections;

namespace Newtonsoft.Json.Utilities
{
  internal interface IWrappedList : IList, ICollection, IEnumerable
  {
    object UnderlyingList { get; }
  }
}
