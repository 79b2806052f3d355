// Stand-in for the absent part of the controls library: the owner through which an editor reads an item's value in a sub-item column.
using System;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The owner through which an editor reads an item's sub-item value in its column (the owner context is the item).</summary>
	internal class SubItemEditorOwner : EmbeddableEditorOwnerBase
	{
		private readonly UltraListViewSubItemColumn column;

		internal SubItemEditorOwner(UltraListViewSubItemColumn column)
		{
			this.column = column;
		}

		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.column.SettingsResolved.Editor;
		}

		public override object GetValue(object ownerContext)
		{
			UltraListViewItem item = ownerContext as UltraListViewItem;
			return item == null ? null : item.GetSubItemValue(this.column);
		}

		public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			format = this.column.Format;
			provider = this.column.FormatProvider;
		}

		public override System.Windows.Forms.Control GetControl(object ownerContext)
		{
			return this.column.Control;
		}
	}
}
