// Stand-in for the absent part of the controls library: the drop-down grid combo (its own appearance, which the layout reads).
namespace Infragistics.Win.UltraWinGrid
{
	public class UltraCombo : UltraGridBase
	{
		private Appearance appearance;

		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set { this.appearance = value; }
		}

		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}
	}
}
