/*
 * Draws one key tip as a rounded-border element holding a single text child, hosted on a
 * KeyTipForm. SetForm must run before Rect is read, because Rect converts the tip's screen
 * rectangle into that form's client coordinates. SetForm also parents the element under the form's
 * main element, resets the tip's cached rectangle and dirties the children so that
 * PositionChildElements builds the text element again. Appearance comes from
 * KeyTip.ResolveKeyTipAppearance first and the base defaults after it.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	#region Using directives

	using Infragistics.Win;
	using Infragistics.Win.Layout;
	using Infragistics.Win.UltraWinToolbars;
	using System.Drawing;

	#endregion Using directives
	
	internal class KeyTipUIElement : UIElement
	{
		#region Private Vars

		private KeyTip keyTip;
		private KeyTipForm form;

		#endregion Private Vars	

		#region Constructor

		public KeyTipUIElement( KeyTip keyTip )
		{
			this.keyTip = keyTip;
		}

		#endregion Constructor	
	
		#region Properties

		#region BorderStyle

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Rounded1;
			}
		}

		#endregion BorderStyle

		#region Enabled

		public override bool Enabled
		{
			get
			{
				// When layered windows are supported the element always reports enabled; otherwise
				// it follows the provider's IsEnabled.
				if ( KeyTipForm.LayeredWindowsSupported )
					return true;

				return this.keyTip.Provider.IsEnabled;
			}
		}

		#endregion Enabled

		#region Rect

		public override Rectangle Rect
		{
			get
			{
				return this.form.RectangleToClient( this.keyTip.Rect );
			}
		}

		#endregion Rect	
	
		#endregion Properties	
	
		#region Methods

		#region InitAppearance

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			KeyTip.ResolveKeyTipAppearance( ref appearance, ref requestedProps, this.keyTip.Provider.IsEnabled, this.keyTip.ToolbarsManager );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance
	
		#region PositionChildElements

		protected override void PositionChildElements()
		{
			// The children are rebuilt on each layout pass: one TextUIElement showing the tip's
			// value, placed inside the borders.
			this.ChildElements.Clear();

			TextUIElement textElement = new TextUIElement( this, this.keyTip.Value );
			textElement.Rect = this.RectInsideBorders;

			this.ChildElements.Add( textElement );
		}

		#endregion PositionChildElements

		#region SetForm

		internal void SetForm( KeyTipForm form )
		{
			this.SetParent( ( (IUltraControlElement)form ).MainUIElement );

			this.form = form;

			this.keyTip.ResetCachedRect();

			this.DirtyChildElements();
		}

		#endregion SetForm	
	
		#endregion Methods	
	}
}
