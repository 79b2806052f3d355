#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Collections;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.AppStyling;
using Infragistics.AppStyling.Runtime;
using Infragistics.Win.UltraWinTree;
using Infragistics.AppStyling.Tools.Win;
using Infragistics.Shared;



#endregion Using directives

namespace Infragistics.Win.AppStyling.Runtime
{
	#region Utils Class

	internal class Utils
	{
		#region Static variables

		private static Hashtable images = new Hashtable(35);
		private static Hashtable cursorImages = new Hashtable(29);

		private static Hashtable cursorsTable = null;

		private static Hashtable roleTreeImages = null;
		private static string[] embeddedResourceNames = null;

		#endregion Static variables

		#region Properties

		static private Hashtable CursorsTable
		{
			get
			{
				// The table is built on first use and is not locked. Two threads reaching here
				// together may each build their own table.
				if (cursorsTable == null)
				{
					cursorsTable = new Hashtable(29);

					// This maps every public static Cursor property of Cursors to the CursorType
					// value of the same name. Enum.Parse throws if a Cursors property has no
					// CursorType member with a matching name.
					PropertyInfo[] cursorProperties = typeof(Cursors).GetProperties(BindingFlags.Public | BindingFlags.Static);
					foreach (PropertyInfo property in cursorProperties)
					{
						if (property.PropertyType == typeof(Cursor))
						{
							Cursor cursor = (Cursor)property.GetValue(null, Type.EmptyTypes);
							CursorType cursorType = (CursorType)Enum.Parse(typeof(CursorType), property.Name);

							cursorsTable[cursor] = cursorType;
						} // end if
					} // end foreach
				} // end if

				return cursorsTable;
			} // end get
		} // end CursorsTable

		#endregion Properties

		#region Methods

		#region Static Methods

		internal static void FillComboFromEnum(UltraComboEditor combo, Enum enumType)
		{
			combo.Items.Clear();

			foreach (object enumValue in Enum.GetValues(enumType.GetType()))
			{
				combo.Items.Add(enumValue);
			} // end foreach
      			
			// The passed value is both the source of the enum type and the initial selection.
			combo.Value = enumType;
		} // end FillComboFromEnum

		internal static void FillValueListFromEnum(ValueList valueList, Enum enumType)
		{
			valueList.ValueListItems.Clear();

			foreach (object enumValue in Enum.GetValues(enumType.GetType()))
			{
				valueList.ValueListItems.Add(enumValue);
			} // end foreach
      			
			valueList.SelectedItem = enumType;
		} // end FillValueListFromEnum


		internal static Image GetImageFromEmbeddedResource(string fileName)
		{
			// Get the appropriate assembly's manifest.
			// Note: embedded resource names are in the format <NamespaceName>.<RestOfResourceFilePath> 
			// so GetManifestResourceStream must have namespace which appears before the restOfFilePath.			
			Stream embeddedResourceStream = typeof(AppStylistSupport).Module.Assembly.GetManifestResourceStream(typeof(AppStylistSupport), "Graphics." + fileName);

			if (embeddedResourceStream != null)
				return Image.FromStream(embeddedResourceStream);

			return null;
		} // end GetImageFromEmbeddedResource


		// The methods below are called by methods that draw a given enum value.  These
		// methods essentially determine which image is appropriate for that enum value,
		// and return that image.
		internal static Image GetImage(EnumImage enumImage)
		{
			string fileName = null;
			
			// An enum value with no case leaves fileName null. Hashtable then throws
			// ArgumentNullException on the null key below.
			switch (enumImage)
			{
				case EnumImage.AlphaOpaque:
					fileName = "Alpha_Opaque.png";
					break;

				case EnumImage.AlphaUseAlphaLevel:
					fileName = "Alpha_UseAlphaLevel.png";
					break;

				case EnumImage.Arrow:
					fileName = "Arrow.png";
					break;

				case EnumImage.BoldDefault:
					fileName = "bold_default.png";
					break;

				case EnumImage.BoldFalse:
					fileName = "bold_false.png";
					break;

				case EnumImage.BoldTrue:
					fileName = "bold_true.png";
					break;

				case EnumImage.ColorDefault:
					fileName = "Color_Default.png";
					break;

				case EnumImage.ColorTransparent:
					fileName = "Color_Transparent.png";
					break;

				case EnumImage.ColorCustom:
					fileName = "CustomColorButton.png";
					break;

        case EnumImage.EditMargins:
          fileName = "EditMargins.png";
          break;
        
				case EnumImage.HAlignCenter:
					fileName = "HCenter.png";
					break;

				case EnumImage.HAlignDefault:
					fileName = "HDefault.png";
					break;

				case EnumImage.HAlignLeft:
					fileName = "HLeft.png";
					break;

				case EnumImage.HAlignRight:
					fileName = "HRight.png";
					break;

				case EnumImage.ImageBackgroundDefault:
					fileName = "ImageBG_default.png";
					break;

				case EnumImage.ImageBackgroundCenter:
					fileName = "ImageBG_centered.png";
					break;

				case EnumImage.ImageBackgroundStretched:
					fileName = "ImageBG_stretched.png";
					break;

				case EnumImage.ImageBackgroundTiled:
					fileName = "ImageBG_tiled.png";
					break;

				case EnumImage.ImageBackgroundOriginContainer:
					fileName = "ImgOrigin_Container.png";
					break;

				case EnumImage.ImageBackgroundOriginControl:
					fileName = "ImgOrigin_Control.png";
					break;

				case EnumImage.ImageBackgroundOriginForm:
					fileName = "ImgOrigin_Form.png";
					break;

				case EnumImage.ImageBackgroundOriginSelf:
					fileName = "ImgOrigin_Self.png";
					break;

				case EnumImage.ItalicDefault:
					fileName = "Italic_default.png";
					break;

				case EnumImage.ItalicFalse:
					fileName = "Italic_false.png";
					break;

				case EnumImage.ItalicTrue:
					fileName = "Italic_true.png";
					break;
        
				case EnumImage.StrikeoutDefault:
					fileName = "Strike_default.png";
					break;

				case EnumImage.StrikeoutFalse:
					fileName = "Strike_false.png";
					break;

				case EnumImage.StrikeoutTrue:
					fileName = "Strike_true.png";
					break;
        
				case EnumImage.UnderlineDefault:
					fileName = "Underline_default.png";
					break;

				case EnumImage.UnderlineFalse:
					fileName = "Underline_false.png";
					break;

				case EnumImage.UnderlineTrue:
					fileName = "Underline_true.png";
					break;

				case EnumImage.VAlignBottom:
					fileName = "VBottom.png";
					break;

				case EnumImage.VAlignDefault:
					fileName = "VDefault.png";
					break;

				case EnumImage.VAlignMiddle:
					fileName = "VMiddle.png";
					break;

				case EnumImage.VAlignTop:
					fileName = "VTop.png";
					break;

				case EnumImage.Image:
					fileName = "Image.png";
					break;

        case EnumImage.NoImage:
          fileName = "Color_Default.png";
          break;
       
				case EnumImage.IconPaintBucket:
					fileName = "iconPaintBucket.png";
					break;

				case EnumImage.IconPaintBucketGradient:
					fileName = "iconPaintBucket_gradient.png";
					break;

        case EnumImage.IconPaintBucketHatch:
          fileName = "iconPaintBucket_hatch.png";
          break;

				case EnumImage.GenericNode:
					fileName = "genericNode.png";
					break;

				case EnumImage.Ellipsis:
					fileName = "ellipsis.png";
					break;

				case EnumImage.TrackBarThumb:
					fileName = "TrackBarThumb.png";
					break;

        case EnumImage.GradientAlignmentDefault:
          fileName = "GradientAlignmentDefault.png";
          break;

        case EnumImage.GradientAlignmentClient:
          fileName = "GradientAlignmentClient.png";
          break;

        case EnumImage.GradientAlignmentContainer:
          fileName = "GradientAlignmentContainer.png";
          break;

        case EnumImage.GradientAlignmentElement:
          fileName = "GradientAlignmentElement.png";
          break;

        case EnumImage.GradientAlignmentForm:
          fileName = "GradientAlignmentForm.png";
          break;
			}

			// Images are cached by file name, and a missing resource is cached as null too, so the
			// lookup is not tried again. The cached Image is shared by every caller and must not
			// be disposed.
			if (!images.ContainsKey(fileName))
			{
				images[fileName] = GetImageFromEmbeddedResource(fileName);
			}

			Image image = (Image)images[fileName];

			return image;		
		} // end GetImage
		
		
		internal static Image GetImage(Alpha alpha)
		{
			switch (alpha)
			{
				case Alpha.Default:
					return GetImage(EnumImage.ColorDefault);

				case Alpha.UseAlphaLevel:
					return GetImage(EnumImage.AlphaUseAlphaLevel);

				case Alpha.Opaque:
					return GetImage(EnumImage.AlphaOpaque);

				case Alpha.Transparent:
					return GetImage(EnumImage.ColorTransparent);
			}

			return null;
		} // end GetImage

		
		internal static Image GetImage(HAlign hAlign)
		{
			switch (hAlign)
			{
				case HAlign.Default:
					return GetImage(EnumImage.HAlignDefault);

				case HAlign.Left:
					return GetImage(EnumImage.HAlignLeft);

				case HAlign.Center:
					return GetImage(EnumImage.HAlignCenter);

				case HAlign.Right:
					return GetImage(EnumImage.HAlignRight);
			} // end switch

			return null;
		} // end GetImage

		
		internal static Image GetImage(VAlign vAlign)
		{
			switch (vAlign)
			{
				case VAlign.Default:
					return GetImage(EnumImage.VAlignDefault);

				case VAlign.Top:
					return GetImage(EnumImage.VAlignTop);

				case VAlign.Middle:
					return GetImage(EnumImage.VAlignMiddle);

				case VAlign.Bottom:
					return GetImage(EnumImage.VAlignBottom);
			} // end switch

			return null;
		} // end GetImage


		internal static Image GetImage(ImageBackgroundStyle imageBackgroundStyle)
		{
			switch (imageBackgroundStyle)
			{
				case ImageBackgroundStyle.Default:
					return GetImage(EnumImage.ColorDefault);

				case ImageBackgroundStyle.Centered:
					return GetImage(EnumImage.ImageBackgroundCenter);

				case ImageBackgroundStyle.Stretched:
					return GetImage(EnumImage.ImageBackgroundStretched);

				case ImageBackgroundStyle.Tiled:
					return GetImage(EnumImage.ImageBackgroundTiled);
			} // end switch

			return null;
		} // end GetImage


		internal static Image GetImage(ImageBackgroundOrigin imageBackgroundOrigin)
		{
			switch (imageBackgroundOrigin)
			{
				case ImageBackgroundOrigin.Relative:
					return GetImage(EnumImage.ImageBackgroundOriginControl);

				case ImageBackgroundOrigin.Form:
					return GetImage(EnumImage.ImageBackgroundOriginForm);

				case ImageBackgroundOrigin.Container:
					return GetImage(EnumImage.ImageBackgroundOriginContainer);

				case ImageBackgroundOrigin.Client:
					return GetImage(EnumImage.ImageBackgroundOriginSelf);
			} // end switch

			return null;
		} // end GetImage


		internal static Image GetImage(ImageType imageType)
		{
			switch (imageType)
			{
				case ImageType.None:
					return GetImage(EnumImage.NoImage);

				case ImageType.File:
					return GetImage(EnumImage.Image);
			} // end switch

			return null;
		} // end GetImage


		internal static Image GetBoldImage(DefaultableBoolean defaultableBoolean)
		{
			switch (defaultableBoolean)
			{
				case DefaultableBoolean.Default:
					return GetImage(EnumImage.BoldDefault);

				case DefaultableBoolean.True:
					return GetImage(EnumImage.BoldTrue);

				case DefaultableBoolean.False:
					return GetImage(EnumImage.BoldFalse);
			} // end switch

			return null;
		} // end GetBoldImage


		internal static Image GetItalicImage(DefaultableBoolean defaultableBoolean)
		{
			switch (defaultableBoolean)
			{
				case DefaultableBoolean.Default:
					return GetImage(EnumImage.ItalicDefault);

				case DefaultableBoolean.True:
					return GetImage(EnumImage.ItalicTrue);

				case DefaultableBoolean.False:
					return GetImage(EnumImage.ItalicFalse);
			} // end switch

			return null;
		} // end GetItalicImage


		internal static Image GetUnderlineImage(DefaultableBoolean defaultableBoolean)
		{
			switch (defaultableBoolean)
			{
				case DefaultableBoolean.Default:
					return GetImage(EnumImage.UnderlineDefault);

				case DefaultableBoolean.True:
					return GetImage(EnumImage.UnderlineTrue);

				case DefaultableBoolean.False:
					return GetImage(EnumImage.UnderlineFalse);
			} // end switch

			return null;
		} // end GetUnderlineImage

		internal static Image GetStrikeoutImage(DefaultableBoolean defaultableBoolean)
		{
			switch (defaultableBoolean)
			{
				case DefaultableBoolean.Default:
					return GetImage(EnumImage.StrikeoutDefault);

				case DefaultableBoolean.True:
					return GetImage(EnumImage.StrikeoutTrue);

				case DefaultableBoolean.False:
					return GetImage(EnumImage.StrikeoutFalse);
			} // end switch

			return null;
		} // end GetStrikeoutImage


		internal static Image GetRoleTreeImage(string key)
		{
			return RoleTreeImages[key] as Image;
		} // end GetRoleTreeImage

		internal static Image GetImage(GradientAlignment gradientAlignment)
		{
			switch (gradientAlignment)
			{
				case GradientAlignment.Default:
					return GetImage(EnumImage.GradientAlignmentDefault);

				case GradientAlignment.Element:
					return GetImage(EnumImage.GradientAlignmentElement);

				case GradientAlignment.Form:
					return GetImage(EnumImage.GradientAlignmentForm);

				case GradientAlignment.Container:
					return GetImage(EnumImage.GradientAlignmentContainer);

				case GradientAlignment.Client:
					return GetImage(EnumImage.GradientAlignmentClient);
			} // end switch

			return null;
		} // end GetImage


		// The methods below draw something for a given drawParams, and are
		// called by methods in appropriate UIElement classes.  Each method
		// references a private GetNNNImage(params) method to get the necessary
		// image to draw.

		// To add additional custom drawing types, simply add another method
		// (e.g. internal static void DrawMyCustomType(), where MyCustomType
		// is your specific type), and add the appropriate protected override
		// to the appropriate UIElement class (i.e. ColorUIElement or EnumUIElement).

		// Draw the specified color in the given rectangle surrounded by a black
		// border rectangle.
		internal static void DrawColorBox(
			UIElementDrawParams drawParams,
			Color color)
		{
			DrawColorBox(drawParams, color, true);
		} // end DrawColorBox


		// Overloaded to allow on/off of the border rectangle.
		internal static void DrawColorBox(
			UIElementDrawParams drawParams,
			Color color,
			bool drawBorder)
		{
			Graphics graphics = drawParams.Graphics;
			Rectangle rect = drawParams.Element.Rect;
			Brush brush = null;

			// Adjust for Control-based colors, named colors, etc.
			color = GetActualColor(color);

			Image image = null;
			Rectangle r = Rectangle.Empty;

			try
			{
				// An empty color means "not set" and is shown as a centered paint bucket at its
				// natural size. Transparent stretches its image over the whole element.
				if (color.IsEmpty)
				{
					image = GetImage(EnumImage.IconPaintBucket);

					// If we're drawing the paint bucket, center it.
					r = new Rectangle(Point.Empty, image.Size);
					DrawUtility.AdjustHAlign(HAlign.Center, ref r, rect);
					DrawUtility.AdjustVAlign(VAlign.Middle, ref r, rect);
					graphics.DrawImage(image, r);
				} // end if
				else if (color == Color.Transparent)
				{
					image = GetImage(EnumImage.ColorTransparent);

					r = new Rectangle(Point.Empty, image.Size);
					DrawUtility.AdjustHAlign(HAlign.Center, ref r, rect);
					DrawUtility.AdjustVAlign(VAlign.Middle, ref r, rect);

					// When drawing Color.Transparent, use the target rect.
					graphics.DrawImage(image, rect);
				} // end else if
				else
				{
					// The box is inset 2 pixels on every side, so the fill and border sit inside
					// the element's edge. For a 20x20 element this gives a 16x16 box at (2,2).
					rect.Width -= 4;
					rect.Height -= 4;
					rect.Offset(2, 2);

					brush = new SolidBrush(color);
					graphics.FillRectangle(brush, rect);

					if (drawBorder)
					{
						graphics.DrawRectangle(Pens.Black, rect);
					} // end if
				} // end else
			} // end try
			finally
			{
				// Only the brush made here is disposed. Cached images and system pens are shared.
				if (brush != null)
				{
					brush.Dispose();
				} // end if
			} // end finally
		} // end DrawColorBox


		// Draw the specified cursor on a light gray rectangle background with
		// a window frame border rectangle.
		internal static void DrawCursor(
			UIElementDrawParams drawParams,
			CursorType cursorType)
		{
			Cursor cursor = GetCursorFromEnum(cursorType);
			Graphics graphics = drawParams.Graphics;
			Rectangle rect = drawParams.Element.Rect;

			// Draw the background.
			graphics.FillRectangle(SystemBrushes.Control, rect);

            // DrawRectangle covers Width+1 by Height+1 pixels, so one is taken off each size to
            // keep the frame inside rect.
            Rectangle rectBlack = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            graphics.DrawRectangle(SystemPens.WindowFrame, rectBlack);

			// Draw the cursor.
			cursor.Draw(graphics, rect);
		} // end DrawCursor


		// Draw the specified enum image for the given draw params.
		internal static void DrawEnumImage(
			UIElementDrawParams drawParams,
			Enum enumValue,
			EnumImageContext context)
		{
			Graphics graphics = drawParams.Graphics;
			Rectangle rect = drawParams.Element.Rect;
			Image image = null;

			switch (context)
			{
				// The cast fails if the value given for a font context is not a
				// DefaultableBoolean.
				case EnumImageContext.Bold:
					image = GetBoldImage((DefaultableBoolean)enumValue);
					break;

				case EnumImageContext.Italic:
					image = GetItalicImage((DefaultableBoolean)enumValue);
					break;

				case EnumImageContext.Underline:
					image = GetUnderlineImage((DefaultableBoolean)enumValue);
					break;

				case EnumImageContext.Strikeout:
					image = GetStrikeoutImage((DefaultableBoolean)enumValue);
					break;

				// Gradient and hatch values draw no image here. They are drawn by DrawGradientBox
				// and DrawHatchBox.
				case EnumImageContext.Gradient:
					break;
					
				case EnumImageContext.Hatch:
					break;

				case EnumImageContext.Generic:
					if (enumValue is EnumImage)
					{
						image = GetImage((EnumImage)enumValue);
					} // end if
					else if (enumValue is Alpha)
					{
						image = GetImage((Alpha)enumValue);
					} // end if
					else if (enumValue is HAlign)
					{
						image = GetImage((HAlign)enumValue);
					} // end if
					else if (enumValue is VAlign)
					{
						image = GetImage((VAlign)enumValue);
					} // end if
					else if (enumValue is ImageBackgroundStyle)
					{
						image = GetImage((ImageBackgroundStyle)enumValue);
					} // end if
					else if (enumValue is ImageBackgroundOrigin)
					{
						image = GetImage((ImageBackgroundOrigin)enumValue);
					} // end if
					else if (enumValue is ImageType)
					{
						image = GetImage((ImageType)enumValue);
					} // end if
          else if (enumValue is GradientAlignment)
          {
            image = GetImage((GradientAlignment)enumValue);
          } // end if
					break;
			} // end switch

			// Enum types and values with no image give null, and nothing is drawn for them.
			if (image != null)
			{
				graphics.DrawImage(image, rect);
			} // end if
		} // end DrawEnumImage


		// Draw the specified colors in a box with the specified style.
		internal static void DrawGradientBox(
			UIElementDrawParams drawParams,
			Color color1, 
			Color color2,
			GradientStyle style)
		{
			Graphics graphics = drawParams.Graphics;
			Rectangle rect = drawParams.Element.Rect;

			// Default and None draw fixed icons stretched over the element. Every other style is
			// drawn as a real gradient preview.
			switch (style)
			{
				case GradientStyle.Default:
					graphics.DrawImage(GetImage(EnumImage.IconPaintBucketGradient), rect);
					return;

				case GradientStyle.None:
					graphics.DrawImage(GetImage(EnumImage.ColorTransparent), rect);
					return;
			} // end switch

			rect.Width  -= 4;
			rect.Height -= 4;
			rect.Offset(2, 2);

			// The AppearanceData only carries values to DrawBackColor. Empty colors become black
			// and white so the gradient is still visible.
			AppearanceData appDataIgnored = new AppearanceData();

			appDataIgnored.BackColor     = GetActualColor(color1);
			appDataIgnored.BackColor2    = GetActualColor(color2);
			// Use reasonable defaults if colors are empty
			if (appDataIgnored.BackColor.IsEmpty)	appDataIgnored.BackColor	= Color.Black;
			if (appDataIgnored.BackColor2.IsEmpty)	appDataIgnored.BackColor2	= Color.White;
			appDataIgnored.BackGradientStyle = style;
			DrawUtility.DrawBackColor(null, graphics, ref appDataIgnored, rect, rect, true);
		} // end DrawGradientBox
		
		
		// Draw the specified colors in a box with the specified style.
		internal static void DrawHatchBox(
			UIElementDrawParams drawParams,
			Color color1, 
			Color color2,
			BackHatchStyle style)
		{
			Graphics graphics = drawParams.Graphics;
			Rectangle rect = drawParams.Element.Rect;

			switch (style)
			{
				case BackHatchStyle.Default:
					graphics.DrawImage(GetImage(EnumImage.IconPaintBucketHatch), rect);
					return;

				case BackHatchStyle.None:
					graphics.DrawImage(GetImage(EnumImage.ColorTransparent), rect);
					return;
			} // end switch

			rect.Width  -= 4;
			rect.Height -= 4;
			rect.Offset(2, 2);

			AppearanceData appDataIgnored = new AppearanceData();

			appDataIgnored.BackColor     = GetActualColor(color1);
			appDataIgnored.BackColor2    = GetActualColor(color2);
			// Use reasonable defaults if colors are empty
			if (appDataIgnored.BackColor.IsEmpty)	appDataIgnored.BackColor	= Color.Black;
			if (appDataIgnored.BackColor2.IsEmpty)	appDataIgnored.BackColor2	= Color.White;
			// This works the same as DrawGradientBox, but with a hatch style in place of the
			// gradient style.
			appDataIgnored.BackHatchStyle = style;
			DrawUtility.DrawBackColor(null, graphics, ref appDataIgnored, rect, rect, true);
		} // end DrawHatchBox


		internal static void ReplacePlaceHolderControl(Control placeHolder, Control newControl)
		{
			newControl.Anchor = placeHolder.Anchor;
			newControl.SetBounds(placeHolder.Bounds.X, placeHolder.Bounds.Y, placeHolder.Bounds.Width, placeHolder.Bounds.Height);

			Control parent = placeHolder.Parent;
			// The new control is added before the placeholder is removed and disposed. Its bounds
			// and anchor are copied first, while the placeholder is still valid. The placeholder
			// must already have a parent.
			parent.Controls.Add(newControl);
			parent.Controls.Remove(placeHolder);

			placeHolder.Dispose();
		} // end ReplacePlaceHolderControl
    

		// In the same spirit as FindForm()
		internal static Form FindForm(System.Windows.Forms.Control control)
		{
			Form form = control.FindForm();

			// If the form is owned, then assume its owner is a form as well.  We then
			// want to find that outter form's form before looking at the owned form.
			while (form is IOwnedForm)
			{
				IOwnedForm ownedForm = (IOwnedForm)form;
				form = ownedForm.Owner.FindForm();
			} // end while

			return form;
		} // end FindForm


		internal static Cursor GetCursorFromEnum(CursorType cursorType)
		{
			Cursor cursor = null;

			switch (cursorType)
			{
				case CursorType.Default:
					cursor = Cursors.Default;
					break;

				case CursorType.AppStarting:
					cursor = Cursors.AppStarting;
					break;

				case CursorType.Arrow:
					cursor = Cursors.Arrow;
					break;

				case CursorType.Cross:
					cursor = Cursors.Cross;
					break;

				case CursorType.IBeam:
					cursor = Cursors.IBeam;
					break;

				case CursorType.No:
					cursor = Cursors.No;
					break;

				case CursorType.SizeAll:
					cursor = Cursors.SizeAll;
					break;

				case CursorType.SizeNESW:
					cursor = Cursors.SizeNESW;
					break;

				case CursorType.SizeNS:
					cursor = Cursors.SizeNS;
					break;

				case CursorType.SizeNWSE:
					cursor = Cursors.SizeNWSE;
					break;

				case CursorType.SizeWE:
					cursor = Cursors.SizeWE;
					break;

				case CursorType.UpArrow:
					cursor = Cursors.UpArrow;
					break;

				case CursorType.WaitCursor:
					cursor = Cursors.WaitCursor;
					break;

				case CursorType.Help:
					cursor = Cursors.Help;
					break;

				case CursorType.HSplit:
					cursor = Cursors.HSplit;
					break;

				case CursorType.VSplit:
					cursor = Cursors.VSplit;
					break;

				case CursorType.NoMove2D:
					cursor = Cursors.NoMove2D;
					break;

				case CursorType.NoMoveHoriz:
					cursor = Cursors.NoMoveHoriz;
					break;

				case CursorType.NoMoveVert:
					cursor = Cursors.NoMoveVert;
					break;

				case CursorType.PanEast:
					cursor = Cursors.PanEast;
					break;

				case CursorType.PanNE:
					cursor = Cursors.PanNE;
					break;

				case CursorType.PanNorth:
					cursor = Cursors.PanNorth;
					break;

				case CursorType.PanNW:
					cursor = Cursors.PanNW;
					break;

				case CursorType.PanSE:
					cursor = Cursors.PanSE;
					break;

				case CursorType.PanSouth:
					cursor = Cursors.PanSouth;
					break;

				case CursorType.PanSW:
					cursor = Cursors.PanSW;
					break;

				case CursorType.PanWest:
					cursor = Cursors.PanWest;
					break;

				case CursorType.Hand:
					cursor = Cursors.Hand;
					break;
			} // end switch

			return cursor;
		} // end GetCursorFromEnum


		// Returns the default StyleSetSettings instance if one exists.
		internal static StyleSetSettings GetDefaultStyleSet(ApplicationStyleLibrary applicationStyleLibrary)
		{
			// A null library, or one with no style sets, gives null. A default name that is set
			// but missing from StyleSets falls back to the first style set.
			if (applicationStyleLibrary == null || applicationStyleLibrary.StyleSets.Count == 0)
				return null;

			if (applicationStyleLibrary.DefaultStyleSet != null && applicationStyleLibrary.DefaultStyleSet.Length > 0
				&& applicationStyleLibrary.StyleSets.Exists(applicationStyleLibrary.DefaultStyleSet))
				return applicationStyleLibrary.StyleSets[applicationStyleLibrary.DefaultStyleSet];

			return applicationStyleLibrary.StyleSets[0];
		} // end GetDefaultStyleSet


		internal static CursorType GetEnumFromCursor(Cursor cursor)
		{
			if (cursor == null)
				return CursorType.Default;

			// The lookup key is the Cursor instance itself, so only the shared instances from the
			// Cursors class are found. Any other cursor gives a null entry, and unboxing that null
			// to CursorType throws.
			return (CursorType)CursorsTable[cursor];
		} // end GetEnumFromCursor


		internal static RoleExplorerContext GetRoleContext(object role)
		{
			if (role is RoleNode)
				return RoleExplorerContext.UIRole;
			else if (role is ComponentRoleInfo)
				return RoleExplorerContext.ComponentRole;
			else if (role is SharedObjectInfo)
				return RoleExplorerContext.SharedObjectRole;
			else if (role == null)
				return RoleExplorerContext.None;
			else if(role is string)
			{
				string roleAsString = (string) role;
				// Only these fixed node keys are recognized. Any other string falls through to
				// Unknown, and GetRoleImage returns null for it.
				if(roleAsString == RoleTree.AllComponentsNodeKey)
					return RoleExplorerContext.StyleSet;
				if(roleAsString == RoleTree.InboxComponentsNodeKey
				   || roleAsString == RoleTree.InfragisticsComponentsNodeKey)
					return RoleExplorerContext.None;
			}

			return RoleExplorerContext.Unknown;
		} // end GetRoleContext


		internal static Image GetRoleImage(object role, string key)
		{
			RoleExplorerContext context = GetRoleContext(role);
			string branchName = "RoleTree";
			string contextDirectory = null;
			string roleName = null;
			string imageType = "png";
			ComponentRoleInfo componentRoleInfo = null;

			switch (context)
			{
				case RoleExplorerContext.UIRole:
					contextDirectory = "UIRoles";
					RoleNode roleNode = role as RoleNode;
					// The context came from a type check on role, so these casts cannot return
					// null here.
					roleName = roleNode.Name;
					break;

				case RoleExplorerContext.ComponentRole:
					contextDirectory = "ComponentRoles";
					componentRoleInfo = role as ComponentRoleInfo;
					roleName = componentRoleInfo.Name;
					break;

				case RoleExplorerContext.StyleSet:
				case RoleExplorerContext.None:
					contextDirectory = "Other";
					// StyleSet and None roles carry no name of their own, so the caller's key is
					// used as the image name.
					roleName = key;
					break;

				case RoleExplorerContext.SharedObjectRole:
					contextDirectory = "SharedObjects";
					SharedObjectInfo sharedObjectInfo = role as SharedObjectInfo;
					roleName = sharedObjectInfo.Name;
					break;

				default:
					return null;
			} // end switch

			// Lookup order is the role's own image first, then the component's toolbox bitmap
			// (component roles only), then the "Default" image for the same context directory. The
			// result can still be null if that default resource is missing too.
			string imageKey = string.Format("{0}.{1}.{2}.{3}", branchName, contextDirectory, roleName,
				imageType);
			Image image = GetRoleTreeImage(imageKey);

            // Fall back to the toolbox image of the component.
            if (image == null && componentRoleInfo != null)
                image = GetToolboxBitmap(componentRoleInfo.Type);

			if (image == null)
			{
				imageKey = string.Format("{0}.{1}.{2}.{3}", branchName, contextDirectory, "Default",
					imageType);
				image = GetRoleTreeImage(imageKey);
			} // end if

			return image;
		} // end GetRoleImage

		// Returns Bitmap as extracted from the embedded bitmap in the component's ToolBoxBitmapAttrib
		// returns null if the attribute wasn't set for this component
		internal static Image GetToolboxBitmap(System.Type type)
		{
			Image image = null;

			// See if image is part of an ToolboxBitmapAttribute 
			object[] attrs = type.GetCustomAttributes(typeof(System.Drawing.ToolboxBitmapAttribute), true);
			if (attrs != null && attrs.Length > 0)
			{
				// Extract the first (and only) Bitmap from the attribute
				foreach (System.Drawing.ToolboxBitmapAttribute entry in attrs)
				{
                    // If more than one attribute is returned, the last one's image wins.
                    image = entry.GetImage(type);
				} // end foreach
			} // end if
			else
			{
				// else, maybe a bitmap with same name as type was embedded along with the assembly
				string resName = type.FullName + ".bmp";
				// This is the fallback for types with no ToolboxBitmapAttribute: a ".bmp" resource
				// named after the type's full name, in the type's own assembly.
				Stream stream = type.Assembly.GetManifestResourceStream(resName);
				if (stream != null)
				{
					image = Image.FromStream(stream);
				} // end if
			} // end else
			if (image == null)
				// The class doesn't have a bitmap associated with it.
				return null;

            Bitmap bitmap = image as Bitmap;
			// MakeTransparent with no argument treats the color of the bottom-left pixel as the
			// background and clears it. It only applies when the image is a Bitmap.
			if (bitmap != null)
				bitmap.MakeTransparent(); // Make the background color (typically gray) transparent
                
			return image;
		} // end GetToolboxBitmap



		private static string[] EmbeddedResourceNames
		{
			get
			{
				if (embeddedResourceNames == null)
				{
					// Get the appropriate module/assembly in which AppStylistSupport was found
					// and look for manifest resources from that assembly.
					// Note: We need to look in the assembly that actually has this type-
					// it may be child assembly (form satellite) or main/primary assembly.
					embeddedResourceNames = typeof(AppStylistSupport).Module.Assembly.GetManifestResourceNames();
				} // end if

				return embeddedResourceNames;
			} // end get
		} // end EmbeddedResourceNames


		private static Hashtable RoleTreeImages
		{
			get
			{
				// All role tree images are decoded together on first access, and the whole set is
				// then kept for the life of the process.
				if (roleTreeImages == null)
				{
					roleTreeImages = new Hashtable();
					string[] resources = EmbeddedResourceNames;

					foreach (string resource in resources)
					{
						// Only resources under this namespace prefix are loaded. The remainder
						// after "Graphics." becomes the file name passed to
						// GetImageFromEmbeddedResource, which puts "Graphics." back on in front.
						if (resource.StartsWith("Infragistics.Win.AppStyling.Runtime."))
						{
							string truncatedResource = resource.Substring("Infragistics.Win.AppStyling.Runtime.".Length);
							if (truncatedResource.StartsWith("Graphics.RoleTree."))
							{
								string filePath = truncatedResource.Substring("Graphics.".Length);
								// The key keeps the "RoleTree." prefix and the ".png" suffix, for
								// example "RoleTree.UIRoles.Name.png". This is the form
								// GetRoleImage builds with its "{0}.{1}.{2}.{3}" format, and the
								// key must match it exactly.
								roleTreeImages[filePath] = GetImageFromEmbeddedResource(filePath);
							} // end if
						} // end if
					} // end foreach
				} // end if

				return roleTreeImages;
			} // end get
		} // end RoleTreeImages

		internal static Color GetActualColor(Color color)
		{
			Color actualColor = NamedColor.GetActualColor(color);

			// NamedColor gives an empty color when it cannot resolve the input, and in that case
			// the input is passed through unchanged.
			if (actualColor.IsEmpty)
				return color;
			else
				return actualColor;
		} // end GetActualColor


		internal static string GetLocalizedDisplayStringForEnum(Enum enumValue)
		{
			// The resource key is "<EnumTypeName>_<ValueName>", for example "HAlign_Left".
			string key = string.Format("{0}_{1}", enumValue.GetType().Name, enumValue.ToString());
			return StringResources.GetString(key);
		} // end GetLocalizedDisplayStringForEnum

		// To get the colors that will be used if a given AppearanceData is applied
		// to a newly initialized UIElement
		internal static void GetActualAppearance(ref AppearanceData appData)
		{
			appData.BackColor		 = GetActualColor(appData.BackColor);
			appData.BackColor2		 = GetActualColor(appData.BackColor2);
			appData.ForeColor		 = GetActualColor(appData.ForeColor);
			appData.BackColorDisabled  = GetActualColor(appData.BackColorDisabled);
			appData.BackColorDisabled2 = GetActualColor(appData.BackColorDisabled2);
			appData.ForeColorDisabled  = GetActualColor(appData.ForeColorDisabled);
			appData.BorderColor		 = GetActualColor(appData.BorderColor);
			appData.BorderColor3DBase	 = GetActualColor(appData.BorderColor3DBase);
			appData.BorderColor2		 = GetActualColor(appData.BorderColor2);
		} // end GetActualAppearance


		internal static AppearanceBase GetActualAppearance(AppearanceBase appearance)
		{
			AppearanceBase appearanceBase = null;

			if (appearance == null)
				return null;

			// The changes are made to a clone, so the caller's appearance is left as it was. A
			// null input gives null.
			appearanceBase = (AppearanceBase)appearance.Clone();
			appearanceBase.BackColor = GetActualColor(appearanceBase.BackColor);
			appearanceBase.BackColor2 = GetActualColor(appearanceBase.BackColor2);
			appearanceBase.ForeColor = GetActualColor(appearanceBase.ForeColor);
			appearanceBase.BackColorDisabled = GetActualColor(appearanceBase.BackColorDisabled);
			appearanceBase.BackColorDisabled2 = GetActualColor(appearanceBase.BackColorDisabled2);
			appearanceBase.ForeColorDisabled = GetActualColor(appearanceBase.ForeColorDisabled);
			appearanceBase.BorderColor = GetActualColor(appearanceBase.BorderColor);
			appearanceBase.BorderColor3DBase = GetActualColor(appearanceBase.BorderColor3DBase);
			appearanceBase.BorderColor2 = GetActualColor(appearanceBase.BorderColor2);

			return appearanceBase;
		} // end GetActualAppearance




		// Get the appropriate UIElementBorderStyle based upon which appearance
		// properties have been set.
		internal static UIElementBorderStyle DetermineAppropriatePreviewBorderStyle(AppearanceBase appearance)
		{
			// BorderColor is checked before BorderColor3DBase, so Solid wins when both are set.
			if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				return UIElementBorderStyle.Solid;
			} // end if

			if (appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
			{
				return UIElementBorderStyle.Raised;
			} // end if

			return UIElementBorderStyle.None;
		} // end DetermineAppropriatePreviewBorderStyle


		// Use a unique name so we don't overwrite existing files
		internal static string GetUniqueFileName(string baseFileName)
		{
			string uniqueFileName = baseFileName;

			FileInfo fi = new FileInfo(uniqueFileName);
			int i = 2;

			// The name is only checked against the disk at this moment. Nothing reserves it, so a
			// file created later under the same name is not caught here.
			while (fi.Exists)
			{
				// The extension is taken off the end of the base name, and " (n)" goes in before
				// it, counting up from 2 until no file by that name exists. Example: "Styles.isl"
				// becomes "Styles (2).isl", then "Styles (3).isl". With no extension, the number
				// just goes on the end.
				uniqueFileName = string.Format("{0} ({1}){2}",
					baseFileName.Substring(0, baseFileName.Length - fi.Extension.Length),
					i.ToString(), fi.Extension);

				fi = new FileInfo(uniqueFileName);
				i++;
			}

			return uniqueFileName;
		}

		// used to generate the preview for the palettes
		internal static Bitmap GeneratePaletteImage(IgPalette igPalette, int height)
		{
			Graphics g = null;
			Bitmap image = null;
			try
			{
				int colorCount = igPalette.Count;

				// Each color gets a square box as wide as the height, with a 2-pixel gap between
				// boxes and none after the last. Example: height 16 and 5 colors gives 16*5 + (2*5
				// - 1) = 89 pixels wide. With zero colors the width works out to -1, so the Bitmap
				// constructor throws.
				int width = ( height * colorCount ) + ( ( 2 * colorCount ) - 1 );
				image = new Bitmap( width, height );
				g = Graphics.FromImage( image );
				g.Clear( Color.Transparent );

				int boxWidth = height;
				// The step between box origins is the box width plus the 2-pixel gap, so box i
				// starts at i * (height + 2). With height 16, box 4 starts at x = 72 and ends at
				// 88, the last column of an 89-pixel image.
				int boxSize = boxWidth + 2;

				for ( int i = 0; i < colorCount; i++ )
				{
					int x = i * boxSize;
					Rectangle rectColor = new Rectangle(x, 0, boxWidth, height);
					Color colorItem = igPalette[i];

					using (SolidBrush brush = new SolidBrush(colorItem))
					{
						g.FillRectangle(brush, rectColor);
					}
				}
			}
			finally
			{
				// Only the Graphics is disposed here. The bitmap is handed back to the caller, who
				// owns it from then on.
				if(g != null)
					g.Dispose();
			}

			return image;
		}

		internal static string GetColorCategoryName(ColorCategory colorCategory)
		{
			// Default and None are checked before the category's own name is used, so they always
			// show their localized text.
			if ( colorCategory.IsDefault )
				return StringResources.GetString( "ColorCategory_Name_Default" );
			else if ( colorCategory.IsNone )
				return StringResources.GetString( "ColorCategory_Name_None" );
			else
				return colorCategory.Name;
		}

		#endregion Static Methods

		#endregion Methods		
	} // end Utils Class

	#endregion Utils Class
} // end Infragistics.Win.AppStyling.Runtime
