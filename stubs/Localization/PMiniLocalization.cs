// Stand-in for Holoville's PMiniLocalization (a localization plugin): the game only names its namespace in a
// `using`, so the namespace holds one placeholder type and nothing else.
namespace Holoville.PMiniLocalization
{
	internal static class PMiniLocalizationPlaceholder
	{
	}
}
