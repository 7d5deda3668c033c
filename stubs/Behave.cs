// Stand-in for the Behave plug-in's asset interface and runtime namespace (headless, for running the game's scripts here)
namespace Behave.Assets
{
	public interface IBehaveAsset
	{
		byte[] Data { get; set; }
	}
}

namespace Behave.Runtime
{
	// Placeholder so that `using Behave.Runtime;` compiles; the game uses nothing from it.
	internal static class Placeholder { }
}
