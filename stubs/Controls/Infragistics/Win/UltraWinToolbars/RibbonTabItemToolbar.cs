// Stand-in for the absent part of the controls library: the toolbar beside the ribbon's tab headers.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The toolbar beside the ribbon's tab headers.</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RibbonTabItemToolbar : UltraToolbarBase
	{
		internal RibbonTabItemToolbar(Ribbon owner)
		{
			this.Initialize(owner);
		}

		protected RibbonTabItemToolbar(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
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

		[NonSerialized]
		private RibbonPinButtonTool ribbonPinButtonTool;
		[NonSerialized]
		private AccessibleObject accessibilityObject;

		/// <summary>The ribbon the toolbar belongs to.</summary>
		[Browsable(false)]
		public Ribbon Ribbon
		{
			get { return this.Owner as Ribbon; }
		}

		/// <summary>The toolbar has no settings of its own.</summary>
		internal override ToolbarSettingsBase SettingsInternal
		{
			get { return null; }
		}

		/// <summary>The button that pins a dropped-down minimized ribbon; null while none shows.</summary>
		internal RibbonPinButtonTool RibbonPinButtonTool
		{
			get { return this.ribbonPinButtonTool; }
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

		/// <summary>The plain toolbar takes the width and height of its tools side by side.</summary>
		internal int Width
		{
			get
			{
				int width = 0;
				foreach (ToolBase tool in this.Tools)
					width += tool.CalculateLogicalSizeOfToolInstance().Width;

				return width;
			}
		}

		internal int Height
		{
			get
			{
				int height = 0;
				foreach (ToolBase tool in this.Tools)
					height = Math.Max(height, tool.CalculateLogicalSizeOfToolInstance().Height);

				return height;
			}
		}

		internal void DirtyLayout()
		{
			if (this.UIElement != null)
				this.UIElement.DirtyChildElements();
		}

		internal override UltraToolbarBase Clone()
		{
			RibbonTabItemToolbar clone = new RibbonTabItemToolbar(this.Ribbon);
			clone.InitializeFrom(this);

			foreach (ToolBase tool in this.Tools)
				clone.Tools.AddTool(tool.Key);

			return clone;
		}

		internal ToolBase GetNextTool(ToolBase startingTool, bool wrap, bool includeDisabled)
		{
			return this.Tools.GetNextTool(startingTool, true, wrap, includeDisabled, false);
		}

		internal ToolBase GetPreviousTool(ToolBase startingTool, bool wrap, bool includeDisabled)
		{
			return this.Tools.GetNextTool(startingTool, false, wrap, includeDisabled, false);
		}

		internal void MergeMdiChildToolbar(RibbonTabItemToolbar childToolbar)
		{
			if (childToolbar != null)
				this.Tools.MergeMdiChildTools(childToolbar.Tools);
		}

		internal void DisconnectMergedItems()
		{
			this.Tools.DisconnectMergedTools();
		}
	}
}
