// Stand-in for the absent part of the controls library: what the grid resolves an appearance for (the object kind and its state).
using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	internal struct ResolveAppearanceContext
	{
		public Type ObjectType;
		public AppearancePropFlags UnresolvedProps;
		public UIRole Role;
		public ResolutionOrderInfo ResolutionOrder;
		public bool ResolveDefaultColors;
		public bool IsRowPreview;
		public bool IsInEdit;
		public bool IsActiveCell;
		public bool IsActiveRow;
		public bool IsSelected;
		public bool IsRowSelector;
		public bool IsFixedHeader;
		public bool IsFixedColumn;
		public bool IsFormulaError;
		public bool IsGroupByColumnHeader;
		public bool IsGroupByColumn;
		public bool IsCellOnly;
		public bool IsAlternate;
		public bool IsCaption;
		public bool IsCard;
		public bool IsNoDataSourceMessageText;
		public bool IsNoRowsInDataSourceMessageText;
		public bool IsNoVisibleRowsMessageText;
	}
}
