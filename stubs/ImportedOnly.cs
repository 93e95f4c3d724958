// Stand-in for plug-in namespaces that src/ only imports (a `using` line) and never uses: Spine,
// Anima2D, CodeStage.AntiCheat.ObscuredTypes, LeoLuz.PlayingWithSockets, JetBrains.Annotations.
// Each holds one empty type so that the namespace exists and `using X;` compiles.
namespace Spine { internal static class ImportedOnly { } }
namespace Anima2D { internal static class ImportedOnly { } }
namespace CodeStage.AntiCheat.ObscuredTypes { internal static class ImportedOnly { } }
namespace LeoLuz.PlayingWithSockets { internal static class ImportedOnly { } }
namespace JetBrains.Annotations { internal static class ImportedOnly { } }
