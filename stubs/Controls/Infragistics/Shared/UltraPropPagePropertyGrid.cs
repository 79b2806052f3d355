// Stand-in for the absent part of the controls library: the property grid of its property pages and customize dialogs.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>A plain WinForms property grid; it shows the selected object itself.</summary>
	public class UltraPropPagePropertyGrid : PropertyGrid
	{
		/// <summary>The grid that shows the selected object (this one).</summary>
		public PropertyGrid SelectedGrid
		{
			get { return this; }
		}

		/// <summary>Ties the grid to the component whose objects it shows; the plain grid needs nothing from it.</summary>
		public void Initialize(IComponent component)
		{
		}
	}
}
