using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A specialized UIElement which corresponds to the QatCustomizeMenuTool.
    /// </summary>
    public class QatCustomizeMenuToolUIElement : Infragistics.Win.UltraWinToolbars.SpecialPopupToolUIElement
    {
        /// <summary>
        /// Initializes a new <see cref="QatCustomizeMenuToolUIElement"/>.
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="tool">The associated tool.</param>
        internal QatCustomizeMenuToolUIElement( UIElement parent, QatCustomizeMenuTool tool)
            : base(parent, tool)
        {
        }

        #region Base Overrides

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this is true whenever no toolbar holds
        /// capture, or when the quick access toolbar owns capture and no tool is active.
        /// </summary>
        internal override bool ActiveBorders
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager != null && manager.ToolBeingEdited == null)
                {
                    if (manager.ToolOwnerWithCapture is Infragistics.Win.UltraWinToolbars.QuickAccessToolbar
                        && null == manager.ActiveTool || null == manager.ToolbarWithCapture)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Draws the image of the UIelement.
        /// </summary>
        /// <param name="drawParams">structure indicating what needs to be drawn and where.</param>
        protected override void DrawImage(ref UIElementDrawParams drawParams)
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

            if (null != manager)
            {
                // The bitmap's black and white pixels are remapped to the ribbon glyph colours, so
                // one bitmap fits the colour scheme.
                Image image = manager.GetCustomize2007Bitmap(((QatCustomizeMenuTool)this.Tool).Toolbar);

                if (null != image)
                {
                    ImageAttributes imgAttrs = new ImageAttributes();

					try
					{
						ColorMap[] colorMap = new ColorMap[2];
						colorMap[0] = new ColorMap();
						colorMap[0].OldColor = Color.Black;
						colorMap[0].NewColor = Office2007ColorTable.Colors.RibbonQATGlyphLight;

						colorMap[1] = new ColorMap();
						colorMap[1].OldColor = Color.White;
						colorMap[1].NewColor = Office2007ColorTable.Colors.RibbonQATGlyphDark;

						imgAttrs.SetRemapTable(colorMap);
						
						// Get the rect for the image then center it within the actual glyph rectangle.
						//
						Rectangle imageArea = this.Rect;
						Size imageSize = image.Size;

						// Centered by integer division: a 16x16 image in a 20x21 rect sits at
						// offset (2, 2).
						Rectangle imageRect = new Rectangle(imageArea.X + (imageArea.Width - imageSize.Width) / 2,
							imageArea.Y + (imageArea.Height - imageSize.Height) / 2,
							imageSize.Width,
							imageSize.Height);
						
						drawParams.DrawImage(image, imageRect, true, imgAttrs);
					}
					finally
					{
						// ImageAttributes holds a GDI+ handle, so it is disposed even if drawing
						// throws.
						if (imgAttrs != null)
							((IDisposable)imgAttrs).Dispose();
					}
                }
            }

            base.DrawImage(ref drawParams);
        }

        #endregion //Base Overrides
    }
}
