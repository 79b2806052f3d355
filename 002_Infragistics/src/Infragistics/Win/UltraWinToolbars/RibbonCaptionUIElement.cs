using Infragistics.Win.Layout;
using Infragistics.Win.FormattedLinkLabel;
using System.Drawing;
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A UIElement that displays a form's caption if the form is
	/// using Office2007 dialog style and the caption was hidden.
	/// </summary>
	public class RibbonCaptionUIElement : FormattedTextUIElement
	{
		internal RibbonCaptionUIElement( RibbonCaptionAreaUIElement parent ) : base(parent)
		{
			this.WrapText = DefaultableBoolean.False;
		}

		private Ribbon Ribbon
		{
			get
			{
				return this.GetContext( typeof( Ribbon ) ) as Ribbon;
			}
		}

		/// <summary>
		/// Called to initialize the appearance of the element.
		/// </summary>
		/// <remarks>
		/// <para class="body">Override this method if you are deriving from UIElement and 
		/// wish to apply element-level appearance settings. By default, this method will 
		/// inherit the parent element's appearance if available, resulting in cascading 
		/// appearances within the ui element hierarchy. Derived classes can keep this inheritance 
		/// intact if desired by first calling the base class implementation before applying any 
		/// further appearance settings. This method will only be called for appearance properties 
		/// when a solid resolved value is necessary.</para>
		/// </remarks>
		/// <param name="appearance">
		/// <para class="body">An AppearanceData structure used for resolving appearance settings. 
		/// The structure should only be modified if the relevant AppearancePropFlag is present within 
		/// the incoming flags structure, since the flag indicates that the property needs to be 
		/// resolved.</para>
		/// </param>
		/// <param name="requestedProps">
		/// <para class="body">A note component of the AppearancePropFlags structure which indicates 
		/// which properties need to be resolved. As each property is resolved its corresponding 
		/// flag should be removed from the note structure to allow for multiple appearances. 
		/// See the AppearanceData.Resolve method as an excellent example.</para>
		/// </param>
		/// <seealso cref="UIElement.ResolveAppearance"/>
		/// <seealso cref="ControlUIElementBase.InitAppearance"/>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;

			if ( null != ribbon )
			{
				AppearancePropFlags propertyFlags = AppearancePropFlags.FontName |
					AppearancePropFlags.TextHAlign |
					AppearancePropFlags.TextVAlign |
					AppearancePropFlags.ImageHAlign |
					AppearancePropFlags.ImageVAlign |
					AppearancePropFlags.Image |
					AppearancePropFlags.FontBold |
					AppearancePropFlags.FontItalic |
					AppearancePropFlags.FontUnderline |
					AppearancePropFlags.FontStrikeout |
					AppearancePropFlags.FontSize |
					AppearancePropFlags.TextTrimming;

				// The ribbon's caption-area appearance supplies only the font, alignment, image
				// and trimming properties. The other requested flags are hidden during that call
				// and restored afterwards, so the base call can still resolve them.
				AppearancePropFlags flags = AppearancePropFlags.AllRender ^ propertyFlags;
				AppearancePropFlags otherFlags = requestedProps & flags;

				requestedProps &= ~otherFlags;
				ribbon.ResolveCaptionAreaAppearance( ref appearance, ref requestedProps );
				requestedProps |= otherFlags;
			}

			base.InitAppearance( ref appearance, ref requestedProps );

			// Font, fore colour and image back colour are marked resolved after the base call, so
			// no later appearance pass can change them.
			requestedProps &= ~( AppearancePropFlags.FontData |
				AppearancePropFlags.ForeColor |
				AppearancePropFlags.ImageBackColor );
		}

		/// <summary>
		/// Called to position the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Ribbon ribbon = this.Ribbon;

			if ( null != ribbon )
			{
				// The caption text is refreshed from the ribbon on each layout pass, before the
				// base class measures and positions the text.
				this.Value = ribbon.CurrentCaptionValue;
			}

			base.PositionChildElements();
		}

		/// <summary>
		/// Called to get the flags used for the underlying gdi drawstring call used
		/// to draw the text for the element.
		/// </summary>
		protected internal override GdiDrawStringFlags GdiDrawStringFlags
		{
			get
			{
				// The ribbon changes the base flags for the caption; without a Ribbon context
				// the base flags are used.
				Ribbon ribbon = this.Ribbon;

				if ( null == ribbon )
					return base.GdiDrawStringFlags;

				return ribbon.GetGdiDrawStringFlagsForCaption(
					base.GdiDrawStringFlags );
			}
		}
	}
}
