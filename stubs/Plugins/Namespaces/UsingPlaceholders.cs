// Placeholders for namespaces that the game's files name in `using` lines but take nothing from
// (plug-ins and definition sets of the Unity project that are not here). A namespace with no type
// does not exist for the compiler, so each holds one empty internal type.
namespace JalrinoGlobalTypes { internal static class Placeholder { } }
namespace ilGateway.pub { internal static class Placeholder { } }
namespace StringDef { internal static class Placeholder { } }
namespace FacebookDef { internal static class Placeholder { } }
namespace EnumCollection { internal static class Placeholder { } }
namespace Global { internal static class Placeholder { } }
namespace Facebook.MiniJSON { internal static class Placeholder { } }
