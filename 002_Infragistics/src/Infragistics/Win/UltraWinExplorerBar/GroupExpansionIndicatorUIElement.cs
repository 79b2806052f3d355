using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Class that manages a group's expansion indicator element.
	/// </summary>
	public class GroupExpansionIndicatorUIElement : ExpansionIndicatorUIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor for the GroupExpansionIndicatorUIElement object
		/// </summary>
		/// <param name="parent">The parent UIElement for the GroupExpansionIndicatorUIElement</param>
		public GroupExpansionIndicatorUIElement( UIElement parent ) : base( parent ) {}
		#endregion Constructor

		#region UltraExplorerBarGroup

		/// <summary>
		/// Resolved from this element or its ancestors, so it is null when no group is in the
		/// context chain.
		/// </summary>
		internal UltraExplorerBarGroup Group { get { return this.GetContext(typeof(UltraExplorerBarGroup), true) as UltraExplorerBarGroup; } }

		#endregion UltraExplorerBarGroup

		#region Base Class Overrides

		#region IsOpen

		/// <summary>
		/// Specifies whether the UIElement's 'IsOpen' state is on.
		/// </summary>
		public override bool IsOpen
		{
			get
			{
				// Reads Expanded rather than ExpandedResolved, so the glyph follows the group's
				// own setting.
				if ( null != this.Group )
					return this.Group.Expanded;
				return false;
			}
		}

		#endregion IsOpen

		#region Toggle

		/// <summary>
		/// Toggles the state of the IsOpen property.
		/// </summary>
		protected override void Toggle()
		{
			// Disabled or read-only groups ignore the toggle, but the caller still invalidates and
			// returns false.
			if ( null != this.Group &&
				 this.Group.EnabledResolved &&
				 this.Group.CanBeModified )
			{
				this.Group.Expanded = ! this.Group.Expanded;
			}
		}

		#endregion Toggle

		#region OnMouseDown

		/// <summary>
		/// Handles the left mouse events for the group expansion indicator.
		/// </summary>
		/// <param name="e">The mouse event data.</param>
		/// <param name="adjustableArea">True if the mouse is over an adjustable area.</param>
		/// <param name="captureMouseForElement">The element that should capture the mouse.</param>
		/// <returns>False when the indicator was toggled.</returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Only the left button toggles; other buttons keep the base behaviour.
			if ( e.Button != MouseButtons.Left )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// Handle the toggling of the expansion indicator.
			//
			this.Toggle();
			// Repaints the glyph right away so the new state shows without waiting for another
			// layout.
			this.Invalidate();

			// Returning false means no mouse capture is taken for this click.
			return false;
		}

		#endregion OnMouseDown

		#region DrawImage

		/// <summary>
		/// Overriden. Draws the expansion indicator element's bitmap.
		/// </summary>
		/// <param name="drawParams">Infragistics.Win.UIElementDrawParams</param>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			if ( null == this.Group )
				return;

			// The image comes from the group, so state-specific glyphs are chosen there; with
			// none, nothing is drawn.
			Image bitmap = this.Group.ExpansionIndicatorImage;

			if ( null != bitmap )
				drawParams.DrawImage( bitmap, drawParams.Element.Rect, false, null );
		}

		#endregion DrawImage

		#region DrawForeground

		/// <summary>
		/// Draws the foreground. Does nothing by default. Derived class
		/// Should override.
		/// </summary>
		/// <param name="drawParams">Infragistics.Win.UIElementDrawParams</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{ }

		#endregion DrawForeground

		#region DrawBorders

		/// <summary>
		/// Overridden.  Draws the border for the expansion indicator.
		/// </summary>
		/// <param name="drawParams">Infragistics.Win.UIElementDrawParams</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			drawParams.DrawBorders( );
		}

		#endregion // DrawBorders

		#endregion Base Class Overrides
	}
}
