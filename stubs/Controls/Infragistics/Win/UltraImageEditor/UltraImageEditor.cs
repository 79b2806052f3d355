// Stand-in for the absent part of the controls library: the control that edits a small bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Edits a small bitmap. The stand-in shows the image in a plain picture box scaled to fit; the
	/// whole-image edits (clear, resize, flip, rotate, invert, offset, paste) work, each can be undone,
	/// and each raises <see cref="DuringImageEdit"/> and <see cref="AfterImageEdited"/>. The drawing
	/// tools draw nothing: in the colour pick mode a click picks the pixel's colour
	/// (<see cref="ColorSelectColorChanged"/>).
	/// </summary>
	public class UltraImageEditor : Control
	{
		private readonly PictureBox picture = new PictureBox();
		private readonly Stack<Bitmap> undoStack = new Stack<Bitmap>();
		private readonly Stack<Bitmap> redoStack = new Stack<Bitmap>();
		private Bitmap image = new Bitmap(16, 16, PixelFormat.Format32bppArgb);
		private bool modified;
		private ImageEditMode editMode = ImageEditMode.DrawPoint;
		private float magnificationLevel = 1f;
		private Font drawingFont = Control.DefaultFont;
		private Point lastMousePixel = new Point(-1, -1);

		public event EventHandler EditModeChanged;
		public event EventHandler MagnificationLevelChanged;
		public event DrawingFontChangedEventHandler DrawingFontChanged;
		public event ColorSelectedEventHandler ColorSelectColorChanged;
		public event MouseVirtualPositionChangedEventHandler MouseVirtualPositionChanged;
		public event AfterImageEditedEventHandler AfterImageEdited;

		/// <summary>Raised while an edit is applied, with the image as it stands (before <see cref="AfterImageEdited"/>).</summary>
		public event DuringImageEditEventHandler DuringImageEdit;

		public UltraImageEditor()
		{
			this.picture.Dock = DockStyle.Fill;
			this.picture.SizeMode = PictureBoxSizeMode.Zoom;
			this.picture.Image = this.image;
			this.picture.MouseDown += new MouseEventHandler(this.OnPictureMouseDown);
			this.picture.MouseMove += new MouseEventHandler(this.OnPictureMouseMove);
			this.Controls.Add(this.picture);
		}

		#region Settings

		public ImageEditMode EditMode
		{
			get { return this.editMode; }
			set
			{
				if (this.editMode == value)
					return;
				this.editMode = value;
				if (this.EditModeChanged != null)
					this.EditModeChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>The zoom factor (kept; the stand-in always scales the image to fit).</summary>
		public float MagnificationLevel
		{
			get { return this.magnificationLevel; }
			set
			{
				if (this.magnificationLevel == value)
					return;
				this.magnificationLevel = value;
				if (this.MagnificationLevelChanged != null)
					this.MagnificationLevelChanged(this, EventArgs.Empty);
			}
		}

		public Font DrawingFont
		{
			get { return this.drawingFont; }
			set
			{
				if (object.Equals(this.drawingFont, value))
					return;
				this.drawingFont = value;
				if (this.DrawingFontChanged != null)
					this.DrawingFontChanged(this, new DrawingFontChangedEventArgs(value));
			}
		}

		public bool AutoFitMagnifiedView { get; set; }
		public bool DrawPixelGrid { get; set; }
		public Color TransparentHatchColor { get; set; }
		public Color DrawingForeColor { get; set; }
		public Color DrawingBackColor { get; set; }
		public GradientStyle DrawingGradientStyle { get; set; }
		public int BrushSize { get; set; }
		public BrushType BrushType { get; set; }
		public int EraseSize { get; set; }

		/// <summary>The selected area (the stand-in selects nothing: empty).</summary>
		public Rectangle SelectionRectangle
		{
			get { return Rectangle.Empty; }
		}

		#endregion Settings

		#region Image

		public Size ImageSize
		{
			get { return this.image.Size; }
		}

		/// <summary>Whether the image changed since the last <see cref="ResetModified"/>.</summary>
		public bool Modified
		{
			get { return this.modified; }
		}

		public void ResetModified()
		{
			this.modified = false;
		}

		/// <summary>A copy of the image (the caller disposes it).</summary>
		public Image GetImage()
		{
			return new Bitmap(this.image);
		}

		public Color GetPixel(int x, int y)
		{
			return this.image.GetPixel(x, y);
		}

		/// <summary>Replaces the image with a copy of <paramref name="newImage"/>.</summary>
		public void SetImage(Image newImage)
		{
			Bitmap bitmap = new Bitmap(newImage.Width, newImage.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.DrawImage(newImage, new Rectangle(Point.Empty, newImage.Size));
			this.ApplyEdit(bitmap);
		}

		/// <summary>Fills the whole image with the colour.</summary>
		public void ClearImage(Color color)
		{
			Bitmap bitmap = new Bitmap(this.image.Width, this.image.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(color);
			this.ApplyEdit(bitmap);
		}

		/// <summary>Gives the image a new size, scaling the picture to it or keeping it at the top left.</summary>
		public void SetImageDimensions(int width, int height, bool scaleImage)
		{
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				if (scaleImage)
					g.DrawImage(this.image, new Rectangle(0, 0, width, height));
				else
					g.DrawImageUnscaled(this.image, 0, 0);
			}
			this.ApplyEdit(bitmap);
		}

		public void FlipVertically()
		{
			this.RotateFlip(RotateFlipType.RotateNoneFlipY);
		}

		public void FlipHorizontally()
		{
			this.RotateFlip(RotateFlipType.RotateNoneFlipX);
		}

		public void RotateRight()
		{
			this.RotateFlip(RotateFlipType.Rotate90FlipNone);
		}

		public void RotateLeft()
		{
			this.RotateFlip(RotateFlipType.Rotate270FlipNone);
		}

		/// <summary>Inverts the colour of every pixel (the transparency stays).</summary>
		public void InvertColors()
		{
			Bitmap bitmap = new Bitmap(this.image);
			for (int y = 0; y < bitmap.Height; y++)
			{
				for (int x = 0; x < bitmap.Width; x++)
				{
					Color c = bitmap.GetPixel(x, y);
					bitmap.SetPixel(x, y, Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B));
				}
			}
			this.ApplyEdit(bitmap);
		}

		/// <summary>Moves the picture by the offset; pixels moved out come in on the other side when <paramref name="wrap"/> is set.</summary>
		public void OffsetImage(int dx, int dy, bool wrap)
		{
			int w = this.image.Width, h = this.image.Height;
			Bitmap bitmap = new Bitmap(w, h, PixelFormat.Format32bppArgb);
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					int sx = x - dx, sy = y - dy;
					if (wrap)
					{
						sx = ((sx % w) + w) % w;
						sy = ((sy % h) + h) % h;
					}
					if (sx >= 0 && sx < w && sy >= 0 && sy < h)
						bitmap.SetPixel(x, y, this.image.GetPixel(sx, sy));
				}
			}
			this.ApplyEdit(bitmap);
		}

		public void CopyToClipboard()
		{
			Clipboard.SetImage(this.image);
		}

		/// <summary>Copies the image to the clipboard and clears it to transparent.</summary>
		public void CutToClipboard()
		{
			this.CopyToClipboard();
			this.ClearImage(Color.Transparent);
		}

		/// <summary>Puts the clipboard's image at the top left of the image (nothing when the clipboard holds none).</summary>
		public void PasteFromClipboard()
		{
			Image pasted = Clipboard.ContainsImage() ? Clipboard.GetImage() : null;
			if (pasted == null)
				return;
			Bitmap bitmap = new Bitmap(this.image);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.DrawImageUnscaled(pasted, 0, 0);
			pasted.Dispose();
			this.ApplyEdit(bitmap);
		}

		private void RotateFlip(RotateFlipType type)
		{
			Bitmap bitmap = (Bitmap)this.image.Clone();
			bitmap.RotateFlip(type);
			this.ApplyEdit(bitmap);
		}

		/// <summary>Makes <paramref name="bitmap"/> the image, keeping the old one for <see cref="Undo"/>.</summary>
		private void ApplyEdit(Bitmap bitmap)
		{
			this.undoStack.Push(this.image);
			ClearStack(this.redoStack);
			this.ShowImage(bitmap);
			this.modified = true;
			// Each handler gets a copy of its own: the receivers keep (and later dispose) the image.
			if (this.DuringImageEdit != null)
				this.DuringImageEdit(this, new DuringImageEditEventArgs((Image)this.image.Clone()));
			if (this.AfterImageEdited != null)
				this.AfterImageEdited(this, new AfterImageEditedEventArgs((Image)this.image.Clone()));
		}

		private void ShowImage(Bitmap bitmap)
		{
			this.image = bitmap;
			this.picture.Image = bitmap;
		}

		#endregion Image

		#region Undo

		public bool CanUndo
		{
			get { return this.undoStack.Count > 0; }
		}

		public bool CanRedo
		{
			get { return this.redoStack.Count > 0; }
		}

		public void Undo()
		{
			if (!this.CanUndo)
				return;
			this.redoStack.Push(this.image);
			this.ShowImage(this.undoStack.Pop());
			this.modified = true;
		}

		public void Redo()
		{
			if (!this.CanRedo)
				return;
			this.undoStack.Push(this.image);
			this.ShowImage(this.redoStack.Pop());
			this.modified = true;
		}

		public void ClearUndoStack()
		{
			ClearStack(this.undoStack);
			ClearStack(this.redoStack);
		}

		private static void ClearStack(Stack<Bitmap> stack)
		{
			while (stack.Count > 0)
				stack.Pop().Dispose();
		}

		#endregion Undo

		#region Mouse

		/// <summary>The pixel under the point of the picture box (-1, -1 when it is off the image).</summary>
		private Point PixelFromPoint(Point pt)
		{
			Size area = this.picture.ClientSize;
			float scale = Math.Min((float)area.Width / this.image.Width, (float)area.Height / this.image.Height);
			if (scale <= 0)
				return new Point(-1, -1);
			float left = (area.Width - this.image.Width * scale) / 2;
			float top = (area.Height - this.image.Height * scale) / 2;
			int x = (int)Math.Floor((pt.X - left) / scale);
			int y = (int)Math.Floor((pt.Y - top) / scale);
			if (x < 0 || y < 0 || x >= this.image.Width || y >= this.image.Height)
				return new Point(-1, -1);
			return new Point(x, y);
		}

		private void OnPictureMouseMove(object sender, MouseEventArgs e)
		{
			Point pixel = this.PixelFromPoint(e.Location);
			if (pixel == this.lastMousePixel)
				return;
			this.lastMousePixel = pixel;
			if (this.MouseVirtualPositionChanged != null)
				this.MouseVirtualPositionChanged(this, new MouseVirtualPositionChangedEventArgs(pixel.X, pixel.Y, pixel.X >= 0));
		}

		private void OnPictureMouseDown(object sender, MouseEventArgs e)
		{
			if (this.editMode != ImageEditMode.ColorSelect)
				return;
			Point pixel = this.PixelFromPoint(e.Location);
			if (pixel.X < 0 || this.ColorSelectColorChanged == null)
				return;
			ImageEditColorType type = e.Button == MouseButtons.Right ? ImageEditColorType.BackColor : ImageEditColorType.ForeColor;
			this.ColorSelectColorChanged(this, new ColorSelectedEventArgs(this.image.GetPixel(pixel.X, pixel.Y), type));
		}

		#endregion Mouse
	}
}
