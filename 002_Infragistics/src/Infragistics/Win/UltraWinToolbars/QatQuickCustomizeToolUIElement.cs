using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QatQuickCustomizeToolUIElement

	/// <summary>
	/// The UIElement which corresponds to a QatQuickCustomizeTool.
	/// </summary>
	public class QatQuickCustomizeToolUIElement : SpecialPopupToolUIElement
	{
		#region Constructor

		/// <summary>
		/// PrimaryContext keeps the tool so QuickCustomizeTool can read it back without a cast on
		/// Tool.
		/// </summary>
		internal QatQuickCustomizeToolUIElement(UIElement parent, QuickCustomizeToolBase tool): 
			base(parent, tool)
		{
			this.PrimaryContext = tool;
		}

		#endregion // Constructor

		#region Private Properties

		private QuickCustomizeToolBase QuickCustomizeTool
		{
			get { return this.PrimaryContext as QuickCustomizeToolBase; }
		}

		#endregion // Private Properties
		
		#region Base Overrides

		#region DrawImage

		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager != null)
			{
				// The cast result is used without a check, so Tool must be a
				// QuickCustomizeToolBase here.
				QuickCustomizeToolBase quickCustomizeTool = this.Tool as QuickCustomizeToolBase;
				
				// Instead of using a fixed bitmap, get the customize image from the 
				// UltraToolbarsManager.
				//
				Image image;

				// When tools are bumped the glyph changes; only the bumped glyph has a separate
				// 2010 bitmap.
				if (quickCustomizeTool.Toolbar.ToolsHaveBeenBumped)
				{
					if (manager.StyleResolved ==  ToolbarStyle.Office2010)
						image = manager.GetCustomizeBumped2010Bitmap(quickCustomizeTool.Toolbar);
					else
						image = manager.GetCustomizeBumped2007Bitmap(quickCustomizeTool.Toolbar);
				}
				else
					image = manager.GetCustomize2007Bitmap(quickCustomizeTool.Toolbar);
				
				if (null != image)
				{
					// Use the appearance's fore color as opposed to using a fixed value.
					//
					System.Drawing.Imaging.ImageAttributes imgAttrs = new System.Drawing.Imaging.ImageAttributes();
					try
					{
						System.Drawing.Imaging.ColorMap[] colorMap = new System.Drawing.Imaging.ColorMap[ 2 ];
						colorMap[0] = new System.Drawing.Imaging.ColorMap();
						// Basic control style proved to give us a gray QAT icon buttons.
						//
						colorMap[0].OldColor = Color.Black;

						if (manager.StyleResolved == ToolbarStyle.ScenicRibbon)
							colorMap[0].NewColor = ScenicRibbonColorTable.Colors.RibbonQATGlyphLight;
						else if (manager.StyleResolved == ToolbarStyle.Office2010)
							colorMap[0].NewColor = Office2010ColorTable.Colors.RibbonQATGlyphLight;
						else 
							colorMap[0].NewColor = Office2007ColorTable.Colors.RibbonQATGlyphLight;

						colorMap[1] = new System.Drawing.Imaging.ColorMap();
						colorMap[1].OldColor = Color.White;
						// White pixels take the resolved fore colour, which is why
						// ResolveAppearancePhaseDefaults sets ForeColor for disabled and enabled
						// states.
						colorMap[1].NewColor = drawParams.AppearanceData.ForeColor;
		                
						imgAttrs.SetRemapTable(colorMap);
					
						Rectangle destRect = this.Rect;
		
						Size imageSize = image.Size;
						// The glyph is centred in the element: a 10 pixel glyph in a 22 pixel rect
						// gets an offset of 6.
						Rectangle imageRect = new Rectangle( 
							destRect.X + ( destRect.Width - imageSize.Width ) / 2,
							destRect.Y + ( destRect.Height - imageSize.Height ) / 2,
							imageSize.Width,
							imageSize.Height );

						drawParams.DrawImage( image, imageRect, true, imgAttrs );
					}
					finally
					{
						// ImageAttributes holds a GDI+ handle, so it is disposed even if drawing
						// throws.
						if ( imgAttrs != null )
							imgAttrs.Dispose( );
					}
				}
			}

			// The base image drawing still runs after the glyph.
			base.DrawImage(ref drawParams);
		}

		#endregion // DrawImage

		#region OnMouseEnter

		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

		}
		#endregion // OnMouseEnter

		#region OnMouseLeave

		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			QatQuickCustomizeTool tool = this.Tool as QatQuickCustomizeTool;
			QuickAccessToolbar qat = tool == null ? null : tool.OwningToolbarInternal as QuickAccessToolbar;

			// do the transition after the mouse leaves the element w/its original background 
			// appearance
			if (qat != null && qat.Ribbon != null && qat.Ribbon.AreTransitionsEnabled)
			{
				this.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.Fade);
			}
		}
		#endregion // OnMouseLeave

		#region OnMouseUp

		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// A right click opens the quick-customize popup at the cursor, but only while nothing
			// is bumped.
			if (e.Button == MouseButtons.Right && this.QuickCustomizeTool != null && this.QuickCustomizeTool.Toolbar != null
				// Don't allow the Add/Remove checkbox to be 
				// displayed if the Qat is currently bumped.
				&&!this.QuickCustomizeTool.Toolbar.ToolsHaveBeenBumped
				)
			{
				Control ctrl = this.Control;

				// PointToScreen needs a window handle, so without one the click goes to the base
				// handler.
				if ( null != ctrl && ctrl.IsHandleCreated )
				{
					Point pt = ctrl.PointToScreen(new Point(e.X, e.Y));
					this.QuickCustomizeTool.ShowPopup(pt);

					// Returns true once the popup is shown, so the click is reported as handled
					// and is not processed further.
					return true;
				}
			}
			
			return base.OnMouseUp(e);			
		}
		#endregion OnMouseUp

		#endregion // Base Overrides
	}

	#endregion // QatQuickCustomizeToolUIElement
}
