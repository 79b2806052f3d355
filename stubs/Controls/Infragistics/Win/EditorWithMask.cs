// Stand-in for the absent part of the controls library: the masked-text editor that grid cells with an input mask use (plain: no mask editing).
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public class EditorWithMask : EmbeddableEditorBase
	{
		public delegate void InvalidCharEventHandler(object sender, EventArgs e);

		public delegate void InvalidOperationEventHandler(object sender, EventArgs e);

		public event InvalidCharEventHandler InvalidChar;

		public event InvalidOperationEventHandler InvalidOperation;

		public EditorWithMask() : this(null)
		{
		}

		/// <summary>When the spin buttons show (kept; the plain editor shows none).</summary>
		public SpinButtonDisplayStyle SpinButtonDisplayStyle { get; set; }

		/// <summary>Whether the character may stand for an empty mask position (any printable character).</summary>
		public static bool IsValidPromptChar(char c)
		{
			return !char.IsControl(c);
		}

		public EditorWithMask(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
		}

		public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool includeBorders, bool includePadding)
		{
			return Size.Empty;
		}

		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			return previousElement;
		}
	}
}
