// Stand-in: namespaces of plug-ins that the game imports with `using` but takes no type from
// (SimpleJSON, ootii Messages, a sample class library, ProCore's sprite-sheet animator). A namespace
// reaches another assembly only through a type, so each holds one internal placeholder.
namespace SimpleJSON { internal static class Placeholder { } }
namespace com.ootii.Messages { internal static class Placeholder { } }
namespace SampleClassLibrary { internal static class Placeholder { } }
namespace ProCore.SpriteSheetAnimator { internal static class Placeholder { } }
