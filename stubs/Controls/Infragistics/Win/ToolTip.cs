// Stand-in for the absent part of the controls library: the tip window the controls show over their elements.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The tip window the controls show over their elements, shown plainly with a WinForms
	/// <see cref="System.Windows.Forms.ToolTip"/> on the owning control.
	/// </summary>
	public class ToolTip : IDisposable
	{
		private readonly Control owner;
		private readonly System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
		private string toolTipText = string.Empty;

		public ToolTip(Control owner)
		{
			this.owner = owner;
		}

		/// <summary>The text the tip shows.</summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value ?? string.Empty; }
		}

		/// <summary>Shows the text at the screen point.</summary>
		public void Show(Point screenLocation)
		{
			if (this.owner == null || !this.owner.IsHandleCreated)
				return;
			this.tip.Show(this.toolTipText, this.owner, this.owner.PointToClient(screenLocation));
		}

		/// <summary>Shows the tip of an editor's value at the screen rectangle (plainly: the text at its location).</summary>
		public void Show(Rectangle screenRect, bool autoPopDelay, bool displayImmediately, bool autoClose, Rectangle excludeRect, bool showFocus, bool multiline, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext, bool isClipped, int maxWidth)
		{
			this.Show(screenRect.Location);
		}

		public void Dispose()
		{
			this.tip.Dispose();
		}
	}
}
