// Stand-in for the absent part of the controls library: the owner through which an editor reads a list view item's value.
using System;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The owner through which an editor reads a list view item's value (the owner context is the item).</summary>
	internal class ItemEditorOwner : EmbeddableEditorOwnerBase
	{
		private readonly UltraListViewItemSettings settings;

		internal ItemEditorOwner(UltraListViewItemSettings settings)
		{
			this.settings = settings;
		}

		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			UltraListView control = this.settings.Control;
			return control == null ? null : control.ItemSettingsResolved.Editor;
		}

		public override object GetValue(object ownerContext)
		{
			UltraListViewItem item = ownerContext as UltraListViewItem;
			return item == null ? null : item.Value;
		}

		public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			UltraListView control = this.settings.Control;
			format = control == null ? null : control.MainColumn.Format;
			provider = control == null ? null : control.MainColumn.FormatProvider;
		}

		public override System.Windows.Forms.Control GetControl(object ownerContext)
		{
			return this.settings.Control;
		}
	}
}
