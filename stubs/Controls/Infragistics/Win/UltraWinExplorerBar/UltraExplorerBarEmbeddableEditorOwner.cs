// Stand-in for the absent part of the controls library: the owner through which the explorer bar's editors show and edit group and item texts.
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The owner through which the explorer bar's editors show and edit the text of a group header
	/// or an item (the owner context is the group or the item).
	/// </summary>
	internal class UltraExplorerBarEmbeddableEditorOwner : EmbeddableEditorOwnerBase
	{
		private readonly UltraExplorerBar explorerBar;

		public UltraExplorerBarEmbeddableEditorOwner(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
		}

		public override bool DesignMode
		{
			get { return this.explorerBar.IsDesignMode; }
		}

		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
			if (group != null)
				return group.SettingsResolved.Editor;
			UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
			return item != null ? item.SettingsResolved.Editor : this.explorerBar.DefaultEditor;
		}

		/// <summary>The text of the group or item.</summary>
		public override object GetValue(object ownerContext)
		{
			UltraExplorerBarGroup group = ownerContext as UltraExplorerBarGroup;
			if (group != null)
				return group.Text;
			UltraExplorerBarItem item = ownerContext as UltraExplorerBarItem;
			return item != null ? item.Text : null;
		}

		/// <summary>The colour shown transparent in the images (the explorer bar's).</summary>
		public override System.Drawing.Color GetImageTransparentColor(object ownerContext)
		{
			return this.explorerBar.ImageTransparentColor;
		}
	}
}
