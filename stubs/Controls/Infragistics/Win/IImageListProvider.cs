// Stand-in for the absent part of the controls library: an object that gives its appearances an image list.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>An object whose image list an appearance's image index refers to.</summary>
	public interface IImageListProvider
	{
		ImageList ImageList { get; }
	}
}
