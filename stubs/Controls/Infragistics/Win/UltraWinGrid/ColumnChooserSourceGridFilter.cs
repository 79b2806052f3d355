// Stand-in for the absent part of the controls library: the property-grid converter of a column chooser's source grid (offers the grids on the form).
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	internal class ColumnChooserSourceGridFilter : ReferenceConverter
	{
		public ColumnChooserSourceGridFilter() : base(typeof(UltraGridBase))
		{
		}

		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			return value is UltraGridBase && !(value is ColumnChooserGrid);
		}
	}
}
