// Stand-in for the absent part of the controls library: its collection helpers (a file of the toolbars aliases it; no caller uses a member).
namespace Infragistics.Shared
{
	/// <summary>The library's collection helpers; no caller uses a member of them.</summary>
	internal static class CollectionsUtility
	{
	}
}
