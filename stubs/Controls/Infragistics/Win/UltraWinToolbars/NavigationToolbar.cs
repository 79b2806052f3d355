// Stand-in for the absent part of the controls library: the back and forward navigation toolbar.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The back and forward navigation toolbar.</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NavigationToolbar : UltraToolbarBase
	{
		internal NavigationToolbar(UltraToolbarsManager owner)
		{
			this.Initialize(owner);
		}

		protected NavigationToolbar(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.Owner as UltraToolbarsManager;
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

		internal override ToolbarType ToolbarType
		{
			get { return ToolbarType.Normal; }
		}

		internal override Type UIElementType
		{
			get { return typeof(ToolbarUIElement); }
		}

		public override bool ShouldSerialize()
		{
			return this.HasTools || base.ShouldSerialize();
		}

		public override void Reset()
		{
			if (this.HasTools)
				this.Tools.Clear();

			base.Reset();
		}

		private NavigationToolbarSettings settings;
		private MenuSettings menuSettings;
		[NonSerialized]
		private AccessibleObject recentHistoryButtonAccessibleObject;

		/// <summary>Returns the settings of the toolbar.</summary>
		[LocalizedDescriptionAttribute2("LD_NavigationToolbar_P_Settings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigationToolbarSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new NavigationToolbarSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>Returns the settings of the menu of recent pages.</summary>
		[LocalizedDescriptionAttribute2("LD_NavigationToolbar_P_MenuSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuSettings MenuSettings
		{
			get
			{
				if (this.menuSettings == null)
				{
					this.menuSettings = new MenuSettings(this);
					this.menuSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.menuSettings;
			}
		}

		internal override ToolbarSettingsBase SettingsInternal
		{
			get { return this.Settings; }
		}

		internal AccessibleObject RecentHistoryButtonAccessibleObject
		{
			get
			{
				if (this.recentHistoryButtonAccessibleObject == null)
					this.recentHistoryButtonAccessibleObject = new AccessibleObject();

				return this.recentHistoryButtonAccessibleObject;
			}
		}

		internal override UltraToolbarBase Clone()
		{
			NavigationToolbar clone = new NavigationToolbar(this.ToolbarsManager);
			clone.InitializeFrom(this);

			foreach (ToolBase tool in this.Tools)
				clone.Tools.AddTool(tool.Key);

			return clone;
		}

		protected override void OnDispose()
		{
			if (this.settings != null)
				this.settings.Dispose();

			if (this.menuSettings != null)
				this.menuSettings.Dispose();

			base.OnDispose();
		}
	}
}
