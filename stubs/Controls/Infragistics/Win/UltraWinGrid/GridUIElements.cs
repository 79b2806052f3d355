// Stand-in for the absent part of the controls library: the grid's UI element kinds that appearance resolution and hit tests name (plain: the stand-in grid builds none of them).
namespace Infragistics.Win.UltraWinGrid
{
	public class RowUIElementBase : UIElement
	{
		public RowUIElementBase(UIElement parent) : base(parent)
		{
		}
	}

	public class RowCellAreaUIElementBase : UIElement
	{
		public RowCellAreaUIElementBase(UIElement parent) : base(parent)
		{
		}

		public virtual UltraGridRow Row
		{
			get { return (UltraGridRow)this.GetContext(typeof(UltraGridRow), true); }
		}
	}

	/// <summary>
	/// Unlike the library's cell element, this one exposes no Cell or Column property.
	/// </summary>
	public class CellUIElementBase : UIElement
	{
		public CellUIElementBase(UIElement parent) : base(parent)
		{
		}
	}

	/// <summary>
	/// The library's header element exposes its Header; this one has none.
	/// </summary>
	public class HeaderUIElement : UIElement
	{
		public HeaderUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class BandHeadersUIElement : UIElement
	{
		public BandHeadersUIElement(UIElement parent) : base(parent)
		{
		}

		public UltraGridBand Band
		{
			get { return (UltraGridBand)this.GetContext(typeof(UltraGridBand), true); }
		}
	}

	public class CardAreaUIElement : UIElement
	{
		public CardAreaUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class CardCaptionUIElement : UIElement
	{
		public CardCaptionUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class SummaryFooterUIElement : UIElement
	{
		public SummaryFooterUIElement(UIElement parent) : base(parent)
		{
		}

		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get { return (SummaryDisplayAreaContext)this.GetContext(typeof(SummaryDisplayAreaContext), true); }
		}
	}

	public class SummaryFooterCaptionUIElement : UIElement
	{
		public SummaryFooterCaptionUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class SummaryValueUIElement : UIElement
	{
		public SummaryValueUIElement(UIElement parent) : base(parent)
		{
		}
	}
}
