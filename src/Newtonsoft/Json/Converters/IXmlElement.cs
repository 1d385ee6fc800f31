/*
 * Adds attribute setting and namespace-prefix lookup to a wrapped XML node.
 */
namespace Newtonsoft.Json.Converters
{
  internal interface IXmlElement : IXmlNode
  {
    void SetAttributeNode(IXmlNode attribute);

    string GetPrefixOfNamespace(string namespaceURI);
  }
}
