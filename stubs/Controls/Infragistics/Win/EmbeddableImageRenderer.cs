// Stand-in for the absent part of the controls library: the embedded editor that shows an image.
using System;
using System.Drawing;
using Infragistics.Win.UIElementDrawing.UIElementBorderStyles;

namespace Infragistics.Win
{
	/// <summary>
	/// The embedded editor that shows an image (the owner's value, else <see cref="DefaultImage"/>):
	/// scaled by <see cref="ScaleImage"/>, keeping its proportions when
	/// <see cref="MaintainAspectRatio"/> is set, centred in its area. Shadows are not drawn by the
	/// stand-in but <see cref="DrawBorderShadow"/> and <see cref="BorderShadowDepth"/> count in its size.
	/// </summary>
	public class EmbeddableImageRenderer : EmbeddableEditorBase
	{
		public EmbeddableImageRenderer() : this(null)
		{
		}

		public EmbeddableImageRenderer(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
			this.BorderShadowDepth = 5;
			this.MaintainAspectRatio = true;
			this.ScaleImage = ScaleImage.OnlyWhenNeeded;
		}

		public bool DrawBorderShadow { get; set; }

		public Color BorderShadowColor { get; set; }

		public byte BorderShadowDepth { get; set; }

		public bool MaintainAspectRatio { get; set; }

		public ScaleImage ScaleImage { get; set; }

		/// <summary>The image shown when the owner's value is not an image.</summary>
		public Image DefaultImage { get; set; }

		public bool RenderGrayScaleDisabledImages { get; set; }

		/// <summary>The image to show for the context (null when none).</summary>
		public Image GetImage(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return this.GetValue(owner, ownerContext) as Image ?? this.DefaultImage;
		}

		/// <summary>The image size plus padding, borders and shadow as asked.</summary>
		public override Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool includeBorders, bool includePadding)
		{
			Image image = this.GetImage(owner, ownerContext);
			Size size = image == null ? Size.Empty : image.Size;
			if (valueOnly)
				return size;
			Size padding;
			if (includePadding && owner.GetPadding(ownerContext, out padding))
				size += new Size(2 * padding.Width, 2 * padding.Height);
			UIElementBorderStyle borderStyle;
			if (includeBorders && owner.GetBorderStyle(ownerContext, out borderStyle))
			{
				int border = BorderWidths.GetWidth(borderStyle);
				size += new Size(2 * border, 2 * border);
			}
			if (this.DrawBorderShadow)
				size += new Size(this.BorderShadowDepth, this.BorderShadowDepth);
			return size;
		}

		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
		{
			ImageRendererUIElement element = previousElement as ImageRendererUIElement;
			if (element == null || element.Disposed || element.Editor != this)
				return new ImageRendererUIElement(parentElement, owner, this, ownerContext);
			element.Initialize(owner, ownerContext);
			return element;
		}

		/// <summary>The rectangle the image takes in <paramref name="area"/>.</summary>
		public Rectangle GetImageRect(Image image, Rectangle area)
		{
			Size size = image.Size;
			bool scale = this.ScaleImage == ScaleImage.Always
				|| (this.ScaleImage == ScaleImage.OnlyWhenNeeded && (size.Width > area.Width || size.Height > area.Height));
			if (scale && size.Width > 0 && size.Height > 0)
			{
				if (this.MaintainAspectRatio)
				{
					double factor = Math.Min((double)area.Width / size.Width, (double)area.Height / size.Height);
					size = new Size((int)(size.Width * factor), (int)(size.Height * factor));
				}
				else
				{
					size = area.Size;
				}
			}
			return new Rectangle(area.X + (area.Width - size.Width) / 2, area.Y + (area.Height - size.Height) / 2, size.Width, size.Height);
		}

		/// <summary>The element that draws the image.</summary>
		private sealed class ImageRendererUIElement : EmbeddableUIElementBase
		{
			public ImageRendererUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableImageRenderer editor, object ownerContext)
				: base(parent, owner, editor, ownerContext)
			{
			}

			protected override void DrawImage(ref UIElementDrawParams drawParams)
			{
				EmbeddableImageRenderer renderer = (EmbeddableImageRenderer)this.Editor;
				Image image = renderer.GetImage(this.Owner, this.OwnerContext);
				if (image == null || drawParams.Graphics == null)
					return;
				drawParams.Graphics.DrawImage(image, renderer.GetImageRect(image, this.RectInsideBorders));
			}
		}
	}
}
