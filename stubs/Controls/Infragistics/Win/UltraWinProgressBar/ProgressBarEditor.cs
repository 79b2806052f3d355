// Stand-in for the absent part of the controls library: the embedded progress bar editor.
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>The embedded progress bar editor: it keeps its label and fill style; its element is plain.</summary>
	public class ProgressBarEditor : EmbeddableEditorBase
	{
		private string label = string.Empty;
		private ProgressBarStyle style = ProgressBarStyle.Default;

		public ProgressBarEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		/// <summary>The text shown over the bar.</summary>
		public string Label
		{
			get { return this.label; }
			set { this.label = value ?? string.Empty; }
		}

		/// <summary>How the bar fills.</summary>
		public ProgressBarStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}

		public override Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool includeBorders, bool includePadding )
		{
			return new Size( 100, 16 );
		}

		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement )
		{
			ProgressElement element = previousElement as ProgressElement;
			if ( element == null || element.Disposed || element.Editor != this )
				return new ProgressElement( parentElement, owner, this, ownerContext );
			return element;
		}

		/// <summary>The element of the bar (plain).</summary>
		private sealed class ProgressElement : EmbeddableUIElementBase
		{
			public ProgressElement( UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext ) : base( parent, owner, editor, ownerContext )
			{
			}
		}
	}
}
