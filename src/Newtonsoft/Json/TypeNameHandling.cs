/*
 * Flags enum; All is 3 (Objects plus Arrays), so Auto (4) is not part of All.
 */
using System;

namespace Newtonsoft.Json
{
  [Flags]
  public enum TypeNameHandling
  {
    None = 0,
    Objects = 1,
    Arrays = 2,
    Auto = 4,
    All = Arrays | Objects,
  }
}
