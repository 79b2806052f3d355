// Stand-in for the absent part of the controls library: the customize dialog's picker of a tool's image.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Picks a tool's image (plain: the images of the manager's image list in a list view, a preview
	/// and a button that opens the image editor on the current image). Picking an image of the list
	/// selects its index, an edited image selects the image itself; both raise <see cref="OnImageSelected"/>.
	/// </summary>
	public class ImageSelectionControl : UserControl
	{
		public delegate void OnImageSelectedEventHandler(object sender, EventArgs e);

		private readonly ListView images = new ListView();
		private readonly PictureBox preview = new PictureBox();
		private readonly Button edit = new Button();
		private ImageList imageList;
		private bool small;
		private object selectedImage;
		private bool loading;

		/// <summary>Raised when the user picks or edits an image.</summary>
		public event OnImageSelectedEventHandler OnImageSelected;

		public ImageSelectionControl()
		{
			this.images.Dock = DockStyle.Fill;
			this.images.View = View.LargeIcon;
			this.images.MultiSelect = false;
			this.images.HideSelection = false;
			this.images.SelectedIndexChanged += new EventHandler(this.OnListSelectionChanged);
			this.preview.Dock = DockStyle.Bottom;
			this.preview.Height = 36;
			this.preview.SizeMode = PictureBoxSizeMode.CenterImage;
			this.edit.Dock = DockStyle.Bottom;
			this.edit.Text = LocalizedText.GetString("CustomizeDialog_Image");
			this.edit.Click += new EventHandler(this.OnEditClick);
			this.Controls.Add(this.images);
			this.Controls.Add(this.preview);
			this.Controls.Add(this.edit);
		}

		/// <summary>Whether the preview of the selected image shows.</summary>
		public bool ShowPreview
		{
			get { return this.preview.Visible; }
			set { this.preview.Visible = value; }
		}

		/// <summary>The image picked: an index into the image list, an image, or null.</summary>
		public object SelectedImage
		{
			get { return this.selectedImage; }
		}

		/// <summary>Shows the images of <paramref name="imageList"/> with <paramref name="image"/> (an index or an image) selected.</summary>
		internal void Initialize(UltraToolbarsManager manager, ImageList imageList, bool small, object image)
		{
			this.loading = true;
			this.imageList = imageList;
			this.small = small;
			this.selectedImage = image;
			this.images.Items.Clear();
			this.images.LargeImageList = imageList;
			if (imageList != null)
			{
				for (int i = 0; i < imageList.Images.Count; i++)
				{
					ListViewItem item = this.images.Items.Add(string.Empty, i);
					item.Selected = image is int && (int)image == i;
				}
			}
			this.ShowSelectedImage();
			this.loading = false;
		}

		private Image SelectedImageAsImage
		{
			get
			{
				if (this.selectedImage is Image)
					return (Image)this.selectedImage;
				if (this.selectedImage is int && this.imageList != null && (int)this.selectedImage >= 0 && (int)this.selectedImage < this.imageList.Images.Count)
					return this.imageList.Images[(int)this.selectedImage];
				return null;
			}
		}

		private void ShowSelectedImage()
		{
			this.preview.Image = this.SelectedImageAsImage;
		}

		private void OnListSelectionChanged(object sender, EventArgs e)
		{
			if (this.loading || this.images.SelectedIndices.Count == 0)
				return;
			this.Select(this.images.SelectedIndices[0]);
		}

		private void OnEditClick(object sender, EventArgs e)
		{
			Image current = this.SelectedImageAsImage;
			Size size = this.small ? new Size(16, 16) : new Size(32, 32);
			using (CustomizeDialogImageEditor editor = current != null ? new CustomizeDialogImageEditor(current) : new CustomizeDialogImageEditor(size))
			{
				if (editor.ShowDialog(this.FindForm()) == DialogResult.OK)
					this.Select(editor.Image);
			}
		}

		private void Select(object image)
		{
			this.selectedImage = image;
			this.ShowSelectedImage();
			if (this.OnImageSelected != null)
				this.OnImageSelected(this, EventArgs.Empty);
		}
	}
}
