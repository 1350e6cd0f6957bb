// Stand-in for Unity's UnityEngine.Events and UnityEngine.Serialization namespaces: imported by TouchableRect and UIGradient
// in `using` lines, from which they use no type. Each gets one internal placeholder so the `using` compiles.

namespace UnityEngine.Events { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Serialization { internal static class NamespacePlaceholder { } }
