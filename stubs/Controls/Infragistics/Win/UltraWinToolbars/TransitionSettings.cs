// Stand-in for the absent part of the controls library: the kind and length of the fade of a hot-tracked element.
namespace Infragistics.Win.UltraWinToolbars
{
	public class TransitionSettings
	{
		private TransitionType transitionType;
		private int duration;

		public TransitionSettings(TransitionType transitionType, int duration)
		{
			this.transitionType = transitionType;
			this.duration = duration;
		}
	}
}
