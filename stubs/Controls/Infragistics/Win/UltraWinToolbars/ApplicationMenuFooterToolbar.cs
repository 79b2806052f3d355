// Stand-in for the absent part of the controls library: the toolbar at the foot of the application menu.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The toolbar at the foot of the application menu.</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ApplicationMenuFooterToolbar : UltraToolbarBase
	{
		internal ApplicationMenuFooterToolbar(ApplicationMenu owner)
		{
			this.Initialize(owner);
		}

		protected ApplicationMenuFooterToolbar(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				ApplicationMenu menu = this.ApplicationMenu;
				Ribbon ribbon = menu == null ? null : menu.Ribbon;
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

		/// <summary>The application menu the toolbar belongs to.</summary>
		[Browsable(false)]
		public ApplicationMenu ApplicationMenu
		{
			get { return this.Owner as ApplicationMenu; }
		}

		/// <summary>The toolbar has no settings of its own.</summary>
		internal override ToolbarSettingsBase SettingsInternal
		{
			get { return null; }
		}

		internal override UltraToolbarBase Clone()
		{
			ApplicationMenuFooterToolbar clone = new ApplicationMenuFooterToolbar(this.ApplicationMenu);
			clone.InitializeFrom(this);

			foreach (ToolBase tool in this.Tools)
				clone.Tools.AddTool(tool.Key);

			return clone;
		}
	}
}
