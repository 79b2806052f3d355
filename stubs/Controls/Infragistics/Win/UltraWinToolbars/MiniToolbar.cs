// Stand-in for the absent part of the controls library: the mini toolbar that shows beside a selection.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The mini toolbar that shows beside a selection.</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MiniToolbar : UltraToolbarBase
	{
		internal MiniToolbar(UltraToolbarsManager owner)
		{
			this.Initialize(owner);
		}

		protected MiniToolbar(SerializationInfo info, StreamingContext context)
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

		/// <summary>The toolbar has no settings of its own.</summary>
		internal override ToolbarSettingsBase SettingsInternal
		{
			get { return null; }
		}

		internal override UltraToolbarBase Clone()
		{
			MiniToolbar clone = new MiniToolbar(this.ToolbarsManager);
			clone.InitializeFrom(this);

			foreach (ToolBase tool in this.Tools)
				clone.Tools.AddTool(tool.Key);

			return clone;
		}
	}
}
