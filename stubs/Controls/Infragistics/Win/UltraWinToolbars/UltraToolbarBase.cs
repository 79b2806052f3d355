// Stand-in for the absent part of the controls library: the base of the toolbars (key, tool instances, docking state; plain where it draws).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	[Serializable]
	public abstract class UltraToolbarBase : KeyedSubObjectBase, ISerializable, IToolsCollectionOwner
	{
		private ToolsCollection tools;
		[NonSerialized]
		private object owner;
		[NonSerialized]
		private QuickCustomizeToolBase quickCustomizeTool;
		[NonSerialized]
		private bool inherited;
		[NonSerialized]
		private UIElement uiElement;

		protected UltraToolbarBase()
		{
		}

		protected UltraToolbarBase(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						base.Key = (string)Utils.DeserializeProperty(entry, typeof(string), base.Key);
						break;
					case "Tools":
						this.tools = (ToolsCollection)Utils.DeserializeProperty(entry, typeof(ToolsCollection), null);
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The key is always written: a toolbar writes no key for the designer, but the layout needs it.
			if (!string.IsNullOrEmpty(this.Key))
				Utils.SerializeProperty(info, "Key", this.Key);
			if (this.tools != null && this.tools.Count > 0)
				Utils.SerializeProperty(info, "Tools", this.tools);
			this.SerializeTag(info);
		}

		#region Tools and owner

		/// <summary>The tool instances on the toolbar.</summary>
		public ToolsCollection Tools
		{
			get
			{
				if (this.tools == null)
				{
					this.tools = new ToolsCollection(this);
					this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.tools;
			}
		}

		internal bool HasTools
		{
			get { return this.tools != null && this.tools.Count > 0; }
		}

		public abstract UltraToolbarsManager ToolbarsManager { get; }

		public abstract UIRole UIRole { get; }

		public abstract UltraToolbar UnderlyingToolbar { get; }

		internal new KeyedSubObjectsCollectionBase PrimaryCollection
		{
			get { return base.PrimaryCollection; }
		}

		internal object Owner
		{
			get { return this.owner; }
		}

		internal bool Inherited
		{
			get { return this.inherited; }
			set { this.inherited = value; }
		}

		internal UIElement UIElement
		{
			get { return this.uiElement; }
			set { this.uiElement = value; }
		}

		/// <summary>Gives the toolbar its owner and hands the tool instances read back to it.</summary>
		internal virtual void Initialize(object owner)
		{
			this.owner = owner;
			if (this.tools != null)
			{
				this.tools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.tools.Initialize(this);
			}
		}

		internal virtual void InitializeFrom(UltraToolbarBase toolbarBase)
		{
			if (toolbarBase == null)
				return;
			this.Tag = toolbarBase.Tag;
		}

		internal virtual void HookupTools()
		{
			if (this.tools != null)
				this.tools.HookUpTools();
		}

		internal abstract UltraToolbarBase Clone();

		internal void VerifyCanBeModified()
		{
			if (!this.CanBeModified)
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_ToolbarCannotBeModified"));
		}

		#endregion // Tools and owner

		#region IToolsCollectionOwner

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get { return this.ToolbarsManager; }
		}

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		bool IToolsCollectionOwner.CollectionIsReadOnly(ToolsCollectionBase toolsCollection)
		{
			return false;
		}

		AllowDuplicates IToolsCollectionOwner.AllowDuplicateKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			return AllowDuplicates.Never;
		}

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection(ToolsCollectionBase toolsCollection)
		{
			return false;
		}

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection(ToolsCollectionBase toolsCollection)
		{
			return true;
		}

		bool IToolsCollectionOwner.CanAddTool(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			return this.CanBeModified;
		}

		void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			this.OnToolAddedToCollection(tool, toolsCollection);
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			this.OnBeforeToolRemovedFromCollection(tool, toolsCollection);
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			this.OnToolRemovedFromCollection(tool, toolsCollection);
		}

		internal virtual void OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			this.NotifyPropChange(PropertyIds.Tools);
		}

		internal virtual void OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}

		internal virtual void OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
			this.NotifyPropChange(PropertyIds.Tools);
		}

		#endregion // IToolsCollectionOwner

		#region Visibility and docking

		protected virtual bool IsVisible { get { return true; } }

		internal virtual bool VisibleResolvedInternal { get { return this.IsVisible; } }

		public bool VisibleResolved
		{
			get { return this.VisibleResolvedInternal; }
		}

		internal virtual bool IsFloating { get { return false; } }
		internal virtual bool IsVertical { get { return false; } }
		internal virtual bool IsMainMenuBarInternal { get { return false; } }
		internal virtual bool IsBumpedToolsToolbar { get { return false; } }
		internal virtual bool BumpedToolsOnly { get { return false; } }
		internal virtual bool CanBeModified { get { return true; } }
		internal virtual bool CanBeDragged { get { return false; } }
		internal virtual int DockedColumnInternal { get { return 0; } }
		internal virtual int DockedRowInternal { get { return 0; } }
		internal virtual int TargetPositionInDockedRow { get { return 0; } set { } }
		internal abstract ToolbarType ToolbarType { get; }
		internal virtual UltraToolbarBase MainRootToolbar { get { return null; } }
		internal virtual UltraToolbarBase[] RootToolbars { get { return null; } }
		internal virtual ToolBase TearawayToolOwnerInternal { get { return null; } }
		internal virtual UltraTaskPaneToolbar OwningTaskPaneToolbar { get { return null; } }
		internal abstract Type UIElementType { get; }

		internal virtual void SetDockedPosition(DockedPosition newDockedPosition, bool calledFromDockAreaAddToolbar) { }
		internal virtual void InternalSetDockedColumn(int dockedColumn, bool clearSnapShotValues) { }
		internal virtual void InternalSetDockedRow(int dockedRow, bool clearSnapShotValues) { }
		internal virtual void SaveDockedPosition() { }
		internal virtual void RefreshDockAreaContents() { }

		internal virtual void OnResizeBegin()
		{
		}

		internal virtual void OnResizeEnd()
		{
		}

		internal virtual void OnCustomizeModeBegin()
		{
		}

		internal virtual void OnCustomizeModeEnd()
		{
		}

		#endregion // Visibility and docking

		#region Resolved settings

		internal abstract ToolbarSettingsBase SettingsInternal { get; }

		internal virtual bool AllowCustomizeResolved { get { return true; } }
		internal virtual bool AreTransitionsEnabled { get { return false; } }
		internal virtual UIElementBorderStyle BorderStyleDockedResolved { get { return UIElementBorderStyle.Default; } }
		internal virtual TextPlacement CaptionPlacementResolved { get { return TextPlacement.Default; } }
		internal virtual AppearanceBase DockedAppearance { get { return null; } }
		internal virtual AppearanceBase FloatingAppearance { get { return null; } }
		internal virtual bool FillEntireRowResolved { get { return false; } }
		internal virtual int PaddingTopResolved { get { return 0; } }
		internal virtual int PaddingBottomResolved { get { return 0; } }
		internal virtual int PaddingLeftResolved { get { return 0; } }
		internal virtual int PaddingRightResolved { get { return 0; } }
		internal virtual bool ShowAddRemoveButtonsInQuickCustomize { get { return false; } }
		internal virtual bool ShowToolTipsResolved { get { return true; } }
		internal virtual bool SortToolsByIndex { get { return false; } }
		internal virtual ToolDisplayStyle ToolDisplayStyleResolved { get { return ToolDisplayStyle.Default; } }
		internal virtual ToolOrientation ToolOrientationResolved { get { return ToolOrientation.Default; } }
		internal virtual int ToolSpacingResolved { get { return 0; } }
		internal virtual bool UseLargeImagesResolved { get { return false; } }
		internal virtual int GrabHandleWidth { get { return 0; } }
		internal virtual bool RestrictToolToToolbarWidth { get { return false; } }
		internal virtual bool ShowFloatingWindowCaption { get { return false; } }
		internal virtual bool ShowSystemMenu { get { return false; } }
		internal virtual Size SystemMenuToolSize { get { return Size.Empty; } }
		internal virtual SystemActionTool CloseWindowTool { get { return null; } }
		internal virtual SystemActionTool MinimizeWindowTool { get { return null; } }
		internal virtual SystemActionTool RestoreWindowTool { get { return null; } }
		internal virtual ToolBase[] ExtraTools { get { return null; } }

		internal virtual void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		// Plain: the toolbar measures as the size it is given.
		internal Rectangle GetMetrics(Size size, Size minimumSize)
		{
			return new Rectangle(Point.Empty, new Size(Math.Max(size.Width, minimumSize.Width), Math.Max(size.Height, minimumSize.Height)));
		}

		#endregion // Resolved settings

		#region Quick customize, mnemonics, accessibility

		internal virtual QuickCustomizeToolBase CreateQuickCustomizeTool() { return null; }

		internal QuickCustomizeToolBase QuickCustomizeTool
		{
			get
			{
				if (this.quickCustomizeTool == null)
					this.quickCustomizeTool = this.CreateQuickCustomizeTool();
				return this.quickCustomizeTool;
			}
		}

		/// <summary>
		/// Always false in this stub, because tools are never bumped here; in the library it turns
		/// true once tools that do not fit the toolbar have been moved off it.
		/// </summary>
		internal bool ToolsHaveBeenBumped
		{
			get { return false; }
		}

		internal virtual UltraToolbarBase[] GetToolbarPickerRootToolbars() { return new UltraToolbarBase[] { this }; }

		internal virtual void GetToolsThatMatchMnemonic(char charCode, List<IProcessMnemonic> toolsForThisMnemonic)
		{
		}

		internal void CloseOpenSubmenuTools(ToolBase exceptTool, bool closeAll)
		{
			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager != null)
				manager.PopupManager.CloseAllPopups(true);
		}

		internal virtual AccessibleObject AccessibleParent { get { return null; } }

		internal virtual AccessibleObject Navigate(AccessibleNavigation navdir) { return null; }

		internal virtual void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID) { }

		#endregion // Quick customize, mnemonics, accessibility

		#region Members of the toolbar proper that other toolbar kinds answer plainly

		internal bool ShowQuickCustomizeTool
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return manager != null && manager.ShowQuickCustomizeButton;
			}
		}

		internal bool AutoDropDownMode
		{
			get { return false; }
		}

		// The toolbar that holds the tools which do not fit (plain: tools always fit, so there is none).
		internal UltraToolbar GetBumpedToolsToolbar()
		{
			return null;
		}

		internal void InternalClearBumpedFlag()
		{
		}

		internal void CancelPendingSubmenuDropDowns()
		{
		}

		internal void CloseOpenSubmenuTools(ToolBase exceptTool)
		{
			this.CloseOpenSubmenuTools(exceptTool, false);
		}

		#endregion // Members of the toolbar proper that other toolbar kinds answer plainly

		#region ToolAreaInformation, ToolbarToolRow

		/// <summary>The tools of a toolbar laid out in a rectangle (plain: one row, the tools side by side in equal widths).</summary>
		internal class ToolAreaInformation
		{
			private ToolbarToolMetrics toolbarMetrics;

			private ToolAreaInformation(UltraToolbarBase toolbar, Rectangle rect)
			{
				this.toolbarMetrics = new ToolbarToolMetrics(toolbar, rect);
			}

			internal static ToolAreaInformation FromToolbar(UltraToolbarBase toolbar, Rectangle rect)
			{
				return new ToolAreaInformation(toolbar, rect);
			}

			internal ToolbarToolMetrics ToolbarMetrics
			{
				get { return this.toolbarMetrics; }
			}
		}

		internal class ToolbarToolMetrics
		{
			private ToolbarToolRow row;

			internal ToolbarToolMetrics(UltraToolbarBase toolbar, Rectangle rect)
			{
				List<ToolBase> tools = new List<ToolBase>();
				if (toolbar != null)
				{
					foreach (ToolBase tool in toolbar.Tools)
					{
						if (tool.VisibleResolved)
							tools.Add(tool);
					}
				}
				this.row = new ToolbarToolRow(tools, rect.Width);
			}

			internal ToolbarToolRow[] GetToolRows()
			{
				return new ToolbarToolRow[] { this.row };
			}
		}

		internal class ToolbarToolRow
		{
			private List<ToolBase> tools;
			private int width;

			internal ToolbarToolRow(List<ToolBase> tools, int width)
			{
				this.tools = tools;
				this.width = width;
			}

			private int ToolWidth
			{
				get { return this.tools.Count == 0 ? 0 : Math.Max(1, this.width / this.tools.Count); }
			}

			internal ToolBase GetToolAtOffset(int offset, bool returnLastTool)
			{
				if (this.tools.Count == 0)
					return null;
				int index = this.ToolWidth == 0 ? 0 : offset / this.ToolWidth;
				if (index >= 0 && index < this.tools.Count)
					return this.tools[index];
				return returnLastTool ? this.tools[this.tools.Count - 1] : null;
			}

			internal int GetToolOffset(ToolBase tool)
			{
				int index = this.tools.IndexOf(tool);
				return index < 0 ? -1 : index * this.ToolWidth;
			}
		}

		#endregion // ToolAreaInformation, ToolbarToolRow

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (this.tools != null && propChange.Source == this.tools)
				this.NotifyPropChange(PropertyIds.Tools, propChange);
			else
				base.OnSubObjectPropChanged(propChange);
		}
	}
}
