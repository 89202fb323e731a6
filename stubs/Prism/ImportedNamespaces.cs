// Stand-in for Prism: namespaces the parts import without using a type from them.
namespace Prism.Regions { internal static class Imported { } }
namespace Microsoft.Practices.Prism.Regions { internal static class Imported { } }
namespace Microsoft.Practices.Prism.Events { internal static class Imported { } }
namespace Microsoft.Practices.Composite.Presentation.Commands { internal static class Imported { } }
