// Stand-in for the absent part of the controls library: the ribbon's application menu.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The ribbon's application menu: the tools of its left and right areas, dropped down from
	/// the file menu button.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ApplicationMenu : ApplicationMenuBase
	{
		#region Private Vars

		/// <summary>Where the menu drops down below a round file menu button.</summary>
		internal static readonly Point FluentOffsetFromButton = new Point(0, -1);

		private ApplicationMenuLeftArea toolAreaLeft;
		private ApplicationMenuRightArea toolAreaRight;

		[NonSerialized]
		private Control footerDockArea;
		[NonSerialized]
		private AccessibleObject applicationMenuButtonAccessibilityObject;

		/// <summary>The visibility read from a saved layout; the ribbon hides the menu when it was false.</summary>
		internal bool deserializedVisible = true;

		#endregion Private Vars

		#region Constructors

		internal ApplicationMenu(Ribbon ribbon)
			: base(ribbon)
		{
		}

		protected ApplicationMenu(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "ToolAreaLeft":
						this.toolAreaLeft = (ApplicationMenuLeftArea)Utils.DeserializeProperty(entry, typeof(ApplicationMenuLeftArea), null);
						break;
					case "ToolAreaRight":
						this.toolAreaRight = (ApplicationMenuRightArea)Utils.DeserializeProperty(entry, typeof(ApplicationMenuRightArea), null);
						break;
					case "Visible":
						this.deserializedVisible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.deserializedVisible);
						break;
				}
			}
		}

		#endregion Constructors

		#region Properties

		/// <summary>Returns the left tool area of the menu.</summary>
		[LocalizedDescriptionAttribute2("LD_ApplicationMenu_P_ToolAreaLeft")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ApplicationMenuLeftArea ToolAreaLeft
		{
			get
			{
				if (this.toolAreaLeft == null)
				{
					this.toolAreaLeft = new ApplicationMenuLeftArea(this);
					this.toolAreaLeft.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.toolAreaLeft;
			}
		}

		internal bool HasToolAreaLeft
		{
			get { return this.toolAreaLeft != null; }
		}

		/// <summary>Returns the right tool area of the menu.</summary>
		[LocalizedDescriptionAttribute2("LD_ApplicationMenu_P_ToolAreaRight")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ApplicationMenuRightArea ToolAreaRight
		{
			get
			{
				if (this.toolAreaRight == null)
				{
					this.toolAreaRight = new ApplicationMenuRightArea(this);
					this.toolAreaRight.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.toolAreaRight;
			}
		}

		internal bool HasToolAreaRight
		{
			get { return this.toolAreaRight != null; }
		}

		/// <summary>The control the footer toolbar shows in; empty in the plain stand-in.</summary>
		internal Control FooterDockArea
		{
			get
			{
				if (this.footerDockArea == null)
					this.footerDockArea = new Panel { Height = 0 };

				return this.footerDockArea;
			}
		}

		internal int SidebarWidthLeft
		{
			get { return 0; }
		}

		internal int SidebarWidthRight
		{
			get { return 0; }
		}

		internal ApplicationMenuAgent ApplicationMenuAgent
		{
			get { return (ApplicationMenuAgent)this.MenuAgent; }
		}

		internal AccessibleObject ApplicationMenuButtonAccessibilityObject
		{
			get
			{
				if (this.applicationMenuButtonAccessibilityObject == null)
					this.applicationMenuButtonAccessibilityObject = new AccessibleObject();

				return this.applicationMenuButtonAccessibilityObject;
			}
		}

		#endregion Properties

		#region Base Class Overrides

		internal override FileMenuStyle FileMenuStyle
		{
			get { return FileMenuStyle.ApplicationMenu; }
		}

		internal override ApplicationMenuAgentBase CreateMenuAgent()
		{
			return new ApplicationMenuAgent(this);
		}

		internal override List<IKeyTipProvider> GetKeyTipProviders()
		{
			List<IKeyTipProvider> providers = base.GetKeyTipProviders();

			if (this.toolAreaLeft != null)
				providers.AddRange(this.toolAreaLeft.Tools.GetKeyTipProviders());

			if (this.toolAreaRight != null)
				providers.AddRange(this.toolAreaRight.Tools.GetKeyTipProviders());

			return providers;
		}

		internal override void HookupAllSubObjects()
		{
			if (this.toolAreaLeft != null)
				this.toolAreaLeft.HookupTools();

			if (this.toolAreaRight != null)
				this.toolAreaRight.HookupTools();
		}

		internal override void Initialize(Ribbon ribbon)
		{
			base.Initialize(ribbon);

			if (this.toolAreaLeft != null)
			{
				this.toolAreaLeft.Initialize(this);
				this.toolAreaLeft.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.toolAreaLeft.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.toolAreaRight != null)
			{
				this.toolAreaRight.Initialize(this);
				this.toolAreaRight.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.toolAreaRight.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() ||
				(this.toolAreaLeft != null && this.toolAreaLeft.ShouldSerialize()) ||
				(this.toolAreaRight != null && this.toolAreaRight.ShouldSerialize());
		}

		public override void Reset()
		{
			base.Reset();

			if (this.toolAreaLeft != null)
				this.toolAreaLeft.Reset();

			if (this.toolAreaRight != null)
				this.toolAreaRight.Reset();
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.toolAreaLeft != null && this.toolAreaLeft.ShouldSerialize())
				Utils.SerializeProperty(info, "ToolAreaLeft", this.toolAreaLeft);

			if (this.toolAreaRight != null && this.toolAreaRight.ShouldSerialize())
				Utils.SerializeProperty(info, "ToolAreaRight", this.toolAreaRight);

			base.GetObjectData(info, context);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			PropertyIds id;
			if (propChange.Source == this.toolAreaLeft)
				id = PropertyIds.ToolAreaLeft;
			else if (propChange.Source == this.toolAreaRight)
				id = PropertyIds.ToolAreaRight;
			else
				return;

			this.NotifyPropChange(id, propChange);
		}

		protected override void OnDispose()
		{
			if (this.toolAreaLeft != null)
				this.toolAreaLeft.Dispose();

			if (this.toolAreaRight != null)
				this.toolAreaRight.Dispose();

			if (this.footerDockArea != null)
				this.footerDockArea.Dispose();

			base.OnDispose();
		}

		#endregion Base Class Overrides

		#region MDI merge

		/// <summary>Marks the tools the form inherits from its base form.</summary>
		internal void MarkInheritedItems()
		{
		}

		/// <summary>Shows the tools of an MDI child's application menu in this one.</summary>
		internal void MergeMdiChild(ApplicationMenu childMenu)
		{
			if (childMenu == null)
				return;

			if (childMenu.toolAreaLeft != null)
				this.ToolAreaLeft.Tools.MergeMdiChildTools(childMenu.toolAreaLeft.Tools);

			if (childMenu.toolAreaRight != null)
				this.ToolAreaRight.Tools.MergeMdiChildTools(childMenu.toolAreaRight.Tools);
		}

		internal void DisconnectMergedItems()
		{
			if (this.toolAreaLeft != null)
				this.toolAreaLeft.Tools.DisconnectMergedTools();

			if (this.toolAreaRight != null)
				this.toolAreaRight.Tools.DisconnectMergedTools();
		}

		#endregion MDI merge
	}
}
