namespace Infragistics.Win.UltraWinTree
{
	using Infragistics.Win;
	using Infragistics.Win.UltraWinTree;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	/// <summary>
	/// Defines a text element for a node
	/// </summary>
	public class NodeTextUIElement : Infragistics.Win.TextUIElement
	{
		/// <summary>
		/// Initializes a new <b>NodeTextUIElement</b>.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="text">Text to display.</param>
		public NodeTextUIElement( UIElement parent, string text ) : base( parent, text )
		{
		}

		/// <summary>
		/// Allows positioning of child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// We don't have any children, so we have nothing to do.
		}

		/// <summary>
		/// Initialize the element's appearance
		/// </summary>
		/// <param name="appearance"><b>AppearanceData</b> structure to be modified.</param>
		/// <param name="requestedProps">Properties to be resolved.</param>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			// The node's appearance is resolved first so its values take priority over the
			// defaults the base fills in.
			this.Node.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance ( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Returns true if the background should be drawn.
		/// </summary>
		protected override bool DrawsBackColor
		{
			get
			{
				UltraTree tree = this.Control as UltraTree;
			
				// The text paints its own background only in the standard display style; other
				// styles paint it on the selectable area.
				if( tree != null )
					return tree.DisplayStyleResolved == UltraTreeDisplayStyle.Standard;
				return false;
			}
		}


		/// <summary>
		/// Returns the node that this element is representing.
		/// </summary>
		public UltraTreeNode Node
		{
			get
			{
				return (UltraTreeNode)this.GetContext( typeof(UltraTreeNode) );
			}
		}


		/// <summary>
		/// Override of base class DrawsFocusRect property.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraTree tree = this.Control as UltraTree;
				// In full-row select the focus is drawn for the whole row, so the text element
				// does not draw its own.
				if (!tree.DrawsFocusRectResolved)
					return false;

				// return true iff node is active & tree is not in full-row select mode
				return this.Node.IsActive && !tree.IsInFullRowSelectMode;
			}
		}


		/// <summary>
		/// Allows drawing of the back color of the element.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure defining how the drawing should occur.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// If the node is being edited just return
			// since the backcolor will draw over the 
			// editor.
			if (this.Node.IsEditing)
				return;


			// do not draw the back color if we are in FullRowSelect mode
			// since we will use the color for the entire line
			UltraTree tree = this.Control as UltraTree;
			// In full-row select the back color is painted across the whole row, so painting it
			// here would repeat it.
			if (!tree.IsInFullRowSelectMode)
				base.DrawBackColor( ref drawParams );
		}

		/// <summary>
		/// Allows drawing of the image background.  We need to suppress the image background
		/// for full row select since it'll be drawn on the backcolor.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure defining how the drawing should occur.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			UltraTree tree = this.Control as UltraTree;
			if (!tree.IsInFullRowSelectMode)
				base.DrawImageBackground( ref drawParams );
		}


    }
}
