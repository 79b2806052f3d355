// Stand-in for the absent part of the controls library: the popup tool that shows a collapsed ribbon group.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The popup tool that stands for a ribbon group where the group shows as one button (a
	/// collapsed group, or the group added to the quick access toolbar); it drops the group's
	/// tools down.
	/// </summary>
	[Serializable]
	public class PopupRibbonGroupTool : PopupToolBase, ISerializable
	{
		[NonSerialized]
		private RibbonGroup underlyingGroup;

		public PopupRibbonGroupTool(string key)
			: base(key)
		{
		}

		protected PopupRibbonGroupTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>The group the tool drops down; null until the group hooks the tool up.</summary>
		internal RibbonGroup UnderlyingGroup
		{
			get
			{
				PopupRibbonGroupTool root = this.SharedProps.RootTool as PopupRibbonGroupTool;
				if (this.underlyingGroup == null && root != null && root != this)
					return root.UnderlyingGroup;

				return this.underlyingGroup;
			}
		}

		internal void Initialize(RibbonGroup group)
		{
			this.underlyingGroup = group;
		}

		/// <summary>The group's own agent drops it down; a tool not yet hooked up to a group has none.</summary>
		internal override MenuAgentBase CreateMenuAgent()
		{
			RibbonGroup group = this.UnderlyingGroup;
			return group == null ? null : group.GroupMenuAgent;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			PopupRibbonGroupTool clone = new PopupRibbonGroupTool(this.Key);
			clone.InitializeFrom(this, cloneNewInstance);
			clone.underlyingGroup = this.underlyingGroup;
			return clone;
		}

		protected internal override Type GetToolbarUIElementType()
		{
			return typeof(PopupToolUIElement);
		}

		protected override AccessibleRole DefaultAccessibleRole
		{
			get { return AccessibleRole.ButtonDropDown; }
		}

		protected override string DefaultAction
		{
			get { return string.Empty; }
		}

		public override UIRole UIRoleOnMenus
		{
			get { return null; }
		}

		public override UIRole UIRoleOnRibbonGroups
		{
			get { return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.RibbonGroupCollapsed); }
		}

		public override UIRole UIRoleOnToolbars
		{
			get { return null; }
		}
	}
}
