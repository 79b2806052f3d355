// Stand-in for the absent part of the controls library: which steps of appearance resolution use the style.
namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Which steps of appearance resolution use the style and which the control's settings. The
	/// stand-in knows only the orders None and ControlOnly, so the style is never used.
	/// </summary>
	public class ResolutionOrderInfo
	{
		private readonly ResolutionOrder order;
		private bool useStyleBefore;
		private bool useStyleAfter;

		public ResolutionOrderInfo(ResolutionOrder order)
		{
			this.order = order;
		}

		/// <summary>Whether the style is applied before the control's settings.</summary>
		public bool UseStyleBefore
		{
			get { return this.useStyleBefore; }
			set { this.useStyleBefore = value; }
		}

		/// <summary>Whether the style is applied after the control's settings.</summary>
		public bool UseStyleAfter
		{
			get { return this.useStyleAfter; }
			set { this.useStyleAfter = value; }
		}

		/// <summary>Whether the control's own settings are used.</summary>
		public bool UseControlInfo
		{
			get { return this.order == ResolutionOrder.ControlOnly; }
		}
	}
}
