// Stand-in for the absent part of the controls library: the interfaces the tree declares for its text box and its designer.
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>A control that owns the silent text box its labels are edited in.</summary>
	public interface ISilentTextBoxOwner
	{
	}
}

namespace Infragistics.Win.UltraWinTree.Design
{
	/// <summary>What the tree tells its designer.</summary>
	public interface ITreeDesignInfo
	{
	}

	/// <summary>The property-grid editor of the root column set (the stand-in edits it as any object).</summary>
	public class UltraTreeColumnSetTypeEditor : System.Drawing.Design.UITypeEditor
	{
	}
}
