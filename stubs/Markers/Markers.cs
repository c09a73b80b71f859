// Stand-in for namespaces that src/ imports but uses nothing from (the Particle Image asset, the
// Mkey asset, UnityEngine.Serialization): a `using` needs the namespace to exist, and a
// namespace exists through a type, so each holds one empty marker.
namespace AssetKits.ParticleImage { internal static class Marker { } }

namespace Mkey { internal static class Marker { } }

namespace UnityEngine.Serialization { internal static class Marker { } }

// PotatoTools, a tools asset InventoryPanel imports.
namespace PotatoTools { internal static class Marker { } }

namespace PotatoTools.Sound { internal static class Marker { } }
