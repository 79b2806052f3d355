// Stand-in for the absent part of the controls library: the base of the grid controls (layout, data binding, property-change notices, column choosers).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	public abstract class UltraGridBase : UltraControlBase, ISupportInitialize
	{
		private readonly UltraGridLayout displayLayout;
		private readonly List<UltraGridColumnChooser> columnChoosers = new List<UltraGridColumnChooser>();
		private string dataMember = string.Empty;
		private bool designerChangeNotificationsDisabled;
		private bool syncWithCurrencyManager = true;
		private string styleLibraryName;
		private string styleSetName;
		private DefaultableBoolean useOsThemes;
		private TextRenderingMode textRenderingMode;
		private IUIElementCreationFilter creationFilter;
		private IUIElementDrawFilter drawFilter;

		protected UltraGridBase()
		{
			this.displayLayout = new UltraGridLayout(this);
			this.displayLayout.SubObjectPropChanged += this.OnLayoutPropChanged;
		}

		public UltraGridLayout DisplayLayout
		{
			get { return this.displayLayout; }
		}

		public RowsCollection Rows
		{
			get { return this.displayLayout.Rows; }
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get { return (ControlUIElementBase)this.displayLayout.UIElementInternal; }
		}

		// The control the grid's editors sit in: the grid itself.
		public Control EditorContainerControl
		{
			get { return this; }
		}

		// Binds the grid to the list that dataSource and dataMember name. A data set with no
		// member binds its first table that is no relation's child, so its relations make the
		// child bands.
		public void SetDataBinding(object dataSource, string dataMember)
		{
			this.dataMember = dataMember ?? string.Empty;
			string member = this.dataMember;
			DataSet dataSet = dataSource as DataSet;
			if (dataSet != null && member.Length == 0 && dataSet.Tables.Count > 0)
			{
				member = dataSet.Tables[0].TableName;
				foreach (DataTable table in dataSet.Tables)
				{
					if (table.ParentRelations.Count == 0)
					{
						member = table.TableName;
						break;
					}
				}
			}
			IList list = dataSource == null ? null : ListBindingHelper.GetList(dataSource, member) as IList;
			this.displayLayout.BindTo(list);
			this.OnDataBound();
		}

		// Raises the events that follow a new binding (the grid control raises them).
		protected virtual void OnDataBound()
		{
		}

		public bool SyncWithCurrencyManager
		{
			get { return this.syncWithCurrencyManager; }
			set { this.syncWithCurrencyManager = value; }
		}

		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set { this.styleLibraryName = value; }
		}

		public string StyleSetName
		{
			get { return this.styleSetName; }
			set { this.styleSetName = value; }
		}

		public DefaultableBoolean UseOsThemes
		{
			get { return this.useOsThemes; }
			set { this.useOsThemes = value; }
		}

		public TextRenderingMode TextRenderingMode
		{
			get { return this.textRenderingMode; }
			set { this.textRenderingMode = value; }
		}

		public IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set
			{
				this.creationFilter = value;
				if (this.displayLayout.HasUIElement)
					this.displayLayout.UIElementInternal.DirtyChildElements();
			}
		}

		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set { this.drawFilter = value; }
		}

		internal bool DesignerChangeNotificationsDisabled
		{
			get { return this.designerChangeNotificationsDisabled; }
			set { this.designerChangeNotificationsDisabled = value; }
		}

		internal void InternalSetInitializing(bool initializing)
		{
		}

		void ISupportInitialize.BeginInit()
		{
			this.InternalSetInitializing(true);
		}

		void ISupportInitialize.EndInit()
		{
			this.InternalSetInitializing(false);
		}

		#region Column choosers

		internal void RegisterColumnChooser(UltraGridColumnChooser columnChooser)
		{
			if (!this.columnChoosers.Contains(columnChooser))
				this.columnChoosers.Add(columnChooser);
		}

		internal void UnRegisterColumnChooser(UltraGridColumnChooser columnChooser)
		{
			this.columnChoosers.Remove(columnChooser);
		}

		// A column chooser shows or hides a column or band of this grid.
		internal void ColumnChooser_SetHidden(UltraGridColumn column, bool hidden)
		{
			column.Hidden = hidden;
		}

		internal void ColumnChooser_SetHidden(UltraGridBand band, bool hidden)
		{
			band.Hidden = hidden;
		}

		#endregion Column choosers

		// Called before the grid's element lays out its children.
		internal virtual void OnBeforeCreateChildElements(UIElement element)
		{
			if (this.creationFilter != null)
				this.creationFilter.BeforeCreateChildElements(element);
		}

		private void OnLayoutPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(propChange.PropId, propChange);
			this.OnLayoutChanged();
		}

		// Called after any setting of the layout changed.
		protected virtual void OnLayoutChanged()
		{
		}
	}
}
