/*
 * Chooses a schema id source when undefined: none, type name, or assembly-qualified name.
 */
namespace Newtonsoft.Json.Schema
{
  public enum UndefinedSchemaIdHandling
  {
    None,
    UseTypeName,
    UseAssemblyQualifiedName,
  }
}
