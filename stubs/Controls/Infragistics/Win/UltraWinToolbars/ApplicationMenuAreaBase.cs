// Stand-in for the absent part of the controls library: the base of the tool areas of the application menu.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool area of the application menu: its tool instances and settings.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class ApplicationMenuAreaBase : SubObjectBase, ISerializable, IToolsCollectionOwner
	{
		[NonSerialized]
		private ApplicationMenu applicationMenu;
		private ToolsCollection tools;
		private ApplicationMenuAreaSettings settings;

		internal ApplicationMenuAreaBase(ApplicationMenu applicationMenu)
		{
			this.applicationMenu = applicationMenu;
		}

		protected ApplicationMenuAreaBase(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Tools":
						this.tools = (ToolsCollection)Utils.DeserializeProperty(entry, typeof(ToolsCollection), null);
						break;
					case "Settings":
						this.settings = (ApplicationMenuAreaSettings)Utils.DeserializeProperty(entry, typeof(ApplicationMenuAreaSettings), null);
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		#region Properties

		[Browsable(false)]
		public ApplicationMenu ApplicationMenu
		{
			get { return this.applicationMenu; }
		}

		[Browsable(false)]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				Ribbon ribbon = this.applicationMenu == null ? null : this.applicationMenu.Ribbon;
				return ribbon == null ? null : ribbon.ToolbarsManager;
			}
		}

		/// <summary>Returns the tool instances of the area.</summary>
		[LocalizedDescriptionAttribute2("LD_ApplicationMenuArea_P_Tools")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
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

		/// <summary>Returns the settings of the area.</summary>
		[LocalizedDescriptionAttribute2("LD_ApplicationMenuArea_P_Settings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ApplicationMenuAreaSettings Settings
		{
			get
			{
				if (this.settings == null)
				{
					this.settings = new ApplicationMenuAreaSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>The settings as they apply: the area's own.</summary>
		internal ApplicationMenuAreaSettings SettingsResolved
		{
			get { return this.Settings; }
		}

		internal abstract UIRole UIRole { get; }

		internal virtual Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		internal virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		#endregion Properties

		#region Methods

		internal abstract UIElement GetUIElement(UIElement parent);

		/// <summary>Plain resolution: the role's defaults only.</summary>
		internal void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		internal void Initialize(ApplicationMenu applicationMenu)
		{
			this.applicationMenu = applicationMenu;

			if (this.tools != null)
			{
				this.tools.Initialize(this);
				this.tools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.settings != null)
			{
				this.settings.Initialize(this);
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		internal void HookupTools()
		{
			if (this.tools != null)
				this.tools.HookUpTools();
		}

		public override bool ShouldSerialize()
		{
			return (this.tools != null && this.tools.Count > 0) ||
				(this.settings != null && this.settings.ShouldSerialize()) ||
				base.ShouldSerialize();
		}

		public override void Reset()
		{
			if (this.tools != null)
				this.tools.Clear();

			if (this.settings != null)
				this.settings.Reset();

			base.Reset();
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (propChange.Source == this.tools)
				this.NotifyPropChange(PropertyIds.Tools, propChange);
			else if (propChange.Source == this.settings)
				this.NotifyPropChange(PropertyIds.Settings, propChange);
		}

		protected override void OnDispose()
		{
			if (this.tools != null)
				this.tools.Dispose();

			if (this.settings != null)
				this.settings.Dispose();

			base.OnDispose();
		}

		public override string ToString()
		{
			return string.Empty;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.tools != null && this.tools.Count > 0)
				Utils.SerializeProperty(info, "Tools", this.tools);

			if (this.settings != null && this.settings.ShouldSerialize())
				Utils.SerializeProperty(info, "Settings", this.settings);

			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		#endregion Methods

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
			return true;
		}

		void IToolsCollectionOwner.OnToolAddedToCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}

		void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
		{
		}

		#endregion IToolsCollectionOwner

		/// <summary>The size the area's captions need, one line each.</summary>
		internal System.Drawing.Size CalculateRequiredSize()
		{
			int width = 0;
			int height = 0;

			if (this.tools != null)
			{
				foreach (ToolBase tool in this.tools)
				{
					if (!tool.VisibleResolved)
						continue;

					System.Drawing.Size textSize = TextRenderer.MeasureText(tool.SharedProps.Caption ?? string.Empty, System.Drawing.SystemFonts.MenuFont);
					width = System.Math.Max(width, textSize.Width);
					height += textSize.Height;
				}
			}

			return new System.Drawing.Size(width, height);
		}
	}
}
