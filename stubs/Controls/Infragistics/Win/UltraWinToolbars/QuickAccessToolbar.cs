// Stand-in for the absent part of the controls library: the ribbon's quick access toolbar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The ribbon's quick access toolbar: tool instances shown above or below the ribbon, which
	/// the user adds and removes through its customize menu.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class QuickAccessToolbar : UltraToolbarBase
	{
		#region Constants

		private const QuickAccessToolbarLocation DefaultLocation = QuickAccessToolbarLocation.AboveRibbon;
		private const bool DefaultVisible = true;

		#endregion Constants

		#region Private Vars

		private QuickAccessToolbarLocation location = DefaultLocation;
		private bool visible = DefaultVisible;
		private QuickAccessToolbarSettings settings;

		[NonSerialized]
		private ToolsCollection contextMenuTools;
		[NonSerialized]
		private AccessibleObject accessibilityObject;
		[NonSerialized]
		private int width;
		[NonSerialized]
		private QatCustomizeMenuTool qatCustomizeMenuTool;

		#endregion Private Vars

		#region Constructors

		internal QuickAccessToolbar(Ribbon ribbon)
		{
			this.Initialize(ribbon);
		}

		protected QuickAccessToolbar(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Location":
						this.location = (QuickAccessToolbarLocation)Utils.DeserializeProperty(entry, typeof(QuickAccessToolbarLocation), this.location);
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
						break;
					case "Settings":
						this.settings = (QuickAccessToolbarSettings)Utils.DeserializeProperty(entry, typeof(QuickAccessToolbarSettings), null);
						break;
				}
			}
		}

		#endregion Constructors

		#region Properties

		/// <summary>The ribbon the toolbar belongs to.</summary>
		[Browsable(false)]
		public Ribbon Ribbon
		{
			get { return this.Owner as Ribbon; }
		}

		public override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				return ribbon == null ? null : ribbon.ToolbarsManager;
			}
		}

		/// <summary>The plain stand-in gives the toolbar no role of its own.</summary>
		public override UIRole UIRole
		{
			get { return null; }
		}

		public override UltraToolbar UnderlyingToolbar
		{
			get { return null; }
		}

		/// <summary>Returns or sets whether the toolbar shows above or below the ribbon.</summary>
		[LocalizedDescriptionAttribute2("LD_QuickAccessToolbar_P_Location")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[DefaultValue(DefaultLocation)]
		public QuickAccessToolbarLocation Location
		{
			get { return this.location; }
			set
			{
				if (value == this.location)
					return;

				if (!Enum.IsDefined(typeof(QuickAccessToolbarLocation), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(QuickAccessToolbarLocation));

				this.location = value;
				this.NotifyPropChange(PropertyIds.Location);
			}
		}

		/// <summary>Returns or sets whether the toolbar shows.</summary>
		[LocalizedDescriptionAttribute2("LD_QuickAccessToolbar_P_Visible")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[DefaultValue(DefaultVisible)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (value == this.visible)
					return;

				this.visible = value;
				this.NotifyPropChange(PropertyIds.Visible);
			}
		}

		protected override bool IsVisible
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				return this.visible && ribbon != null && ribbon.VisibleResolved;
			}
		}

		/// <summary>Returns the settings of the toolbar.</summary>
		[LocalizedDescriptionAttribute2("LD_QuickAccessToolbar_P_Settings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public QuickAccessToolbarSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new QuickAccessToolbarSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		internal override ToolbarSettingsBase SettingsInternal
		{
			get { return this.Settings; }
		}

		/// <summary>
		/// The tools added from the context menu of tools that an MDI child merged in; they show
		/// on the toolbar while the child is merged.
		/// </summary>
		internal ToolsCollection ContextMenuTools
		{
			get
			{
				if (this.contextMenuTools == null)
					this.contextMenuTools = new ToolsCollection(this);

				return this.contextMenuTools;
			}
		}

		internal override ToolbarType ToolbarType
		{
			get { return ToolbarType.Normal; }
		}

		internal override Type UIElementType
		{
			get { return typeof(ToolbarUIElement); }
		}

		internal override bool CanBeDragged
		{
			get { return false; }
		}

		/// <summary>The width the ribbon last gave the toolbar.</summary>
		internal int Width
		{
			get { return this.width; }
		}

		/// <summary>The width of the customize tool, which always shows.</summary>
		internal int MinimumWidth
		{
			get
			{
				QuickCustomizeToolBase customizeTool = this.QuickCustomizeTool;
				return customizeTool == null ? 0 : customizeTool.CalculateLogicalSizeOfToolInstance().Width;
			}
		}

		internal AccessibleObject AccessibilityObject
		{
			get
			{
				if (this.accessibilityObject == null)
					this.accessibilityObject = new AccessibleObject();

				return this.accessibilityObject;
			}
		}

		#endregion Properties

		#region Methods

		internal void Initialize(Ribbon ribbon)
		{
			base.Initialize(ribbon);

			if (this.settings != null)
			{
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.settings.Initialize(this);
			}
		}

		internal void HookupAllSubObjects()
		{
			this.HookupTools();
		}

		internal override UltraToolbarBase Clone()
		{
			QuickAccessToolbar clone = new QuickAccessToolbar(this.Ribbon);
			clone.location = this.location;
			clone.visible = this.visible;
			clone.InitializeFrom(this);

			foreach (ToolBase tool in this.Tools)
				clone.Tools.AddTool(tool.Key);

			return clone;
		}

		internal override QuickCustomizeToolBase CreateQuickCustomizeTool()
		{
			return new QatQuickCustomizeTool(this);
		}

		/// <summary>
		/// Adds the tool to the toolbar, or removes it when it is there, and tells what happened.
		/// </summary>
		internal QuickAccessToolbarChangeType AddRemoveTool(ToolBase tool, int index)
		{
			int existing = this.Tools.IndexOf(tool.Key);
			if (existing >= 0)
			{
				this.Tools.RemoveAt(existing);
				return QuickAccessToolbarChangeType.ToolRemoved;
			}

			ToolBase instance = this.Tools.AddTool(tool.Key);
			if (index >= 0 && index < this.Tools.Count - 1)
			{
				this.Tools.Remove(instance);
				this.Tools.InsertTool(index, tool.Key);
			}

			return QuickAccessToolbarChangeType.ToolAdded;
		}

		/// <summary>Shows or hides a tool of a merged MDI child through the context menu tools.</summary>
		internal void SetMergedContextMenuToolVisibility(ToolBase tool, bool visible)
		{
			int index = this.ContextMenuTools.IndexOf(tool.Key);
			if (visible && index < 0)
				this.ContextMenuTools.AddTool(tool.Key);
			else if (!visible && index >= 0)
				this.ContextMenuTools.RemoveAt(index);
		}

		/// <summary>
		/// Fills the customize menu: a header, a check item for each tool of the toolbar, the
		/// customize and position items and the minimize item.
		/// </summary>
		internal void AddQatMenuItems(MenuAgentBase menuAgent, ToolBase customizeTool)
		{
			menuAgent.MenuItems.Add(new QatCustomizeHeaderMenuItem(menuAgent));

			foreach (ToolBase tool in this.Tools)
				menuAgent.MenuItems.Add(new QatCustomizeToolMenuItem(tool));

			bool hasContextMenuTools = this.contextMenuTools != null && this.contextMenuTools.Count > 0;
			menuAgent.MenuItems.Add(new CustomizeQATMenuItem(true, hasContextMenuTools));
			menuAgent.MenuItems.Add(new QuickAccessToolbarPositionMenuItem(false));
			menuAgent.MenuItems.Add(new MinimizeRibbonMenuItem(true));
		}

		/// <summary>The height of the toolbar's tallest tool.</summary>
		internal int CalcHeight(bool includeCustomizeTool)
		{
			int height = 0;
			foreach (ToolBase tool in this.Tools)
				height = Math.Max(height, tool.CalculateLogicalSizeOfToolInstance().Height);

			QuickCustomizeToolBase customizeTool = this.QuickCustomizeTool;
			if (includeCustomizeTool && customizeTool != null)
				height = Math.Max(height, customizeTool.CalculateLogicalSizeOfToolInstance().Height);

			return height;
		}

		/// <summary>Keeps the width the ribbon has for the toolbar; tools that don't fit are not shown.</summary>
		internal void AdjustToolWidths(int widthAvailable)
		{
			this.width = Math.Max(this.MinimumWidth, widthAvailable);
		}

		internal ToolBase GetNextTool(ToolBase startingTool, bool wrap, bool includeDisabled)
		{
			return this.Tools.GetNextTool(startingTool, true, wrap, includeDisabled, false);
		}

		internal ToolBase GetPreviousTool(ToolBase startingTool, bool wrap, bool includeDisabled)
		{
			return this.Tools.GetNextTool(startingTool, false, wrap, includeDisabled, false);
		}

		internal void MergeMdiChildToolbar(QuickAccessToolbar childToolbar)
		{
			if (childToolbar != null)
				this.Tools.MergeMdiChildTools(childToolbar.Tools);
		}

		internal void DisconnectMergedItems()
		{
			this.Tools.DisconnectMergedTools();

			if (this.contextMenuTools != null)
				this.contextMenuTools.Clear();
		}

		public override bool ShouldSerialize()
		{
			return this.HasTools ||
				this.location != DefaultLocation ||
				this.visible != DefaultVisible ||
				(this.settings != null && this.settings.ShouldSerialize()) ||
				base.ShouldSerialize();
		}

		public override void Reset()
		{
			if (this.HasTools)
				this.Tools.Clear();

			this.Location = DefaultLocation;
			this.Visible = DefaultVisible;

			if (this.settings != null)
				this.settings.Reset();

			base.Reset();
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.location != DefaultLocation)
				Utils.SerializeProperty(info, "Location", this.location);

			if (this.visible != DefaultVisible)
				Utils.SerializeProperty(info, "Visible", this.visible);

			if (this.settings != null && this.settings.ShouldSerialize())
				Utils.SerializeProperty(info, "Settings", this.settings);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.settings)
			{
				this.NotifyPropChange(PropertyIds.Settings, propChange);
				return;
			}

			base.OnSubObjectPropChanged(propChange);
		}

		protected override void OnDispose()
		{
			if (this.settings != null)
				this.settings.Dispose();

			if (this.contextMenuTools != null)
				this.contextMenuTools.Dispose();

			base.OnDispose();
		}

		#endregion Methods

		/// <summary>The customize menu shown at the end of the toolbar's overflow.</summary>
		internal QatCustomizeMenuTool GetQatCustomizeMenuTool(UltraToolbarBase overflowToolbar)
		{
			if (this.qatCustomizeMenuTool == null || this.qatCustomizeMenuTool.Toolbar != overflowToolbar)
				this.qatCustomizeMenuTool = new QatCustomizeMenuTool(overflowToolbar);

			return this.qatCustomizeMenuTool;
		}
	}
}
