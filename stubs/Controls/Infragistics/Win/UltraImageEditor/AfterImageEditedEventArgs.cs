// Stand-in for the absent part of the controls library: the image editor's events that hand on its image.
using System;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	public delegate void AfterImageEditedEventHandler(object sender, AfterImageEditedEventArgs e);

	public delegate void DuringImageEditEventHandler(object sender, DuringImageEditEventArgs e);

	/// <summary>An edit of the image is done; <see cref="Image"/> is the edited image.</summary>
	public class AfterImageEditedEventArgs : EventArgs
	{
		private readonly Image image;

		public AfterImageEditedEventArgs(Image image)
		{
			this.image = image;
		}

		public Image Image
		{
			get { return this.image; }
		}
	}

	/// <summary>An edit of the image is under way; <see cref="Image"/> is the image as it stands.</summary>
	public class DuringImageEditEventArgs : EventArgs
	{
		private readonly Image image;

		public DuringImageEditEventArgs(Image image)
		{
			this.image = image;
		}

		public Image Image
		{
			get { return this.image; }
		}
	}
}
