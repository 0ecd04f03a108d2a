// Stand-in for the host's SDK: namespaces the parts import but use no type of. Each holds one
// internal anchor so that the using directives resolve.
namespace Perception.Library { internal static class NamespaceAnchor { } }

namespace Perception.Components.Dialog.SetupForms { internal static class NamespaceAnchor { } }

namespace SrvIfcWrapper { internal static class NamespaceAnchor { } }

namespace Perception.Interops { internal static class NamespaceAnchor { } }
