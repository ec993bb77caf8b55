// Stand-in for the Svelto framework's Svelto.ES.Legacy namespace, which callers import but use nothing from.
namespace Svelto.ES.Legacy
{
	/// <summary>Keeps the imported namespace in the assembly; it has nothing callers use.</summary>
	internal static class ImportedNamespace
	{
	}
}
