// Stand-in for Json.NET's internal IXmlNode (the package keeps it internal), so the vendored
// IXmlDeclaration and IXmlElement in src/Newtonsoft compile. Compiled into the game assembly.
namespace Newtonsoft.Json.Converters
{
	internal interface IXmlNode
	{
	}
}
