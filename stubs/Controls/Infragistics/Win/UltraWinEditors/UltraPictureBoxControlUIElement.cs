// Stand-in for the absent part of the controls library: the main element of the picture box.
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The main element of the picture box: it holds the image renderer's element inside its borders.</summary>
	public class UltraPictureBoxControlUIElement : ControlUIElementBase
	{
		private readonly UltraPictureBox pictureBox;
		private EmbeddableUIElementBase imageElement;

		public UltraPictureBoxControlUIElement(UltraPictureBox pictureBox) : base(pictureBox, pictureBox)
		{
			this.pictureBox = pictureBox;
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.pictureBox.BorderStyleResolved; }
		}

		protected override void PositionChildElements()
		{
			this.childElementsCollection = null;
			this.imageElement = this.pictureBox.ImageRenderer.GetEmbeddableElement(this, this.pictureBox.EditorOwner, null, this.imageElement);
			System.Drawing.Rectangle area = this.RectInsideBorders;
			System.Drawing.Size padding = this.pictureBox.Padding;
			area.Inflate(-padding.Width, -padding.Height);
			this.imageElement.Rect = area;
			this.ChildElements.Add(this.imageElement);
		}
	}
}
