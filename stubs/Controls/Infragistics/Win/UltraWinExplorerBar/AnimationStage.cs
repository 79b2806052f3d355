// Stand-in for the absent part of the controls library: one picture of an explorer bar animation.
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// One picture of an explorer bar animation (the look before or after the change) with the
	/// opacity and the part of it shown at the current step. Drawing is plain: the explorer bar
	/// draws its elements at each step.
	/// </summary>
	internal class AnimationStage
	{
		private readonly Bitmap image;
		private short alpha = 255;
		private Rectangle sourceRect;
		private Rectangle destinationRect;

		public AnimationStage(Bitmap image)
		{
			this.image = image;
		}

		/// <summary>Sets the opacity (0-255) and the part of the picture shown, and where.</summary>
		public void Initialize(short alpha, Rectangle sourceRect, Rectangle destinationRect)
		{
			this.alpha = alpha;
			this.sourceRect = sourceRect;
			this.destinationRect = destinationRect;
		}
	}
}
