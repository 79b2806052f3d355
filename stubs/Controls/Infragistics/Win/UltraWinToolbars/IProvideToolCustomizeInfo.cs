// Stand-in for the absent part of the controls library: a design-time element that tells where a dragged tool would drop.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A place (other than a tool) that a dragged tool may be dropped on.</summary>
	internal interface IProvideToolCustomizeInfo
	{
		/// <summary>The owner the tool would join (a toolbar, popup menu or ribbon group).</summary>
		object Owner { get; }
	}
}
