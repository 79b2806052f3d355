// Stand-in for the absent part of the controls library: a toolbar that shows one of its task pane tools at a time.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A toolbar that shows one of its task pane tools at a time, with a header that names it.
	/// Clicking a task pane tool selects it, raising BeforeTaskPaneToolSelected (cancelable) and
	/// AfterTaskPaneToolSelected.
	/// </summary>
	[Serializable]
	public class UltraTaskPaneToolbar : UltraToolbar
	{
		#region Private Vars

		private TaskPaneToolResizeMode toolResizeMode = TaskPaneToolResizeMode.Default;

		[NonSerialized]
		private TaskPaneTool selectedTaskPaneTool;
		[NonSerialized]
		private TaskPaneToolbarLabelTool navigationLabelTool;
		[NonSerialized]
		private TaskPaneToolbarMenuTool navigationMenuTool;
		[NonSerialized]
		private ButtonTool navigatePreviousTool;
		[NonSerialized]
		private ButtonTool navigateNextTool;
		[NonSerialized]
		private ButtonTool navigateHomeTool;
		[NonSerialized]
		private ToolbarCloseButtonTool closeButtonTool;

		#endregion Private Vars

		#region Constructors

		public UltraTaskPaneToolbar(string key)
			: base(key)
		{
		}

		protected UltraTaskPaneToolbar(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "ToolResizeMode":
						this.toolResizeMode = (TaskPaneToolResizeMode)Utils.DeserializeProperty(entry, typeof(TaskPaneToolResizeMode), this.toolResizeMode);
						break;
				}
			}
		}

		#endregion Constructors

		#region Properties

		/// <summary>Returns or sets how the selected tool's control is sized.</summary>
		[LocalizedDescriptionAttribute2("LD_UltraTaskPaneToolbar_P_ToolResizeMode")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		public TaskPaneToolResizeMode ToolResizeMode
		{
			get { return this.toolResizeMode; }
			set
			{
				if (value == this.toolResizeMode)
					return;

				this.toolResizeMode = value;
				this.NotifyPropChange(PropertyIds.ToolResizeMode);
			}
		}

		public bool ShouldSerializeToolResizeMode()
		{
			return this.toolResizeMode != TaskPaneToolResizeMode.Default;
		}

		[Browsable(false)]
		public string HeaderCaptionResolved
		{
			get
			{
				if (this.selectedTaskPaneTool == null)
					return string.Empty;

				return this.selectedTaskPaneTool.HeaderCaption ?? this.selectedTaskPaneTool.SharedProps.Caption;
			}
		}

		internal string HeaderLabelCaption
		{
			get { return this.HeaderCaptionResolved; }
		}

		internal string HeaderMenuCaption
		{
			get { return this.HeaderCaptionResolved; }
		}

		/// <summary>The task pane tool that shows.</summary>
		[Browsable(false)]
		public TaskPaneTool SelectedTaskPaneTool
		{
			get { return this.selectedTaskPaneTool; }
		}

		internal bool AllowNavigationViaMenuResolved
		{
			get { return true; }
		}

		/// <summary>The plain header shows the label only.</summary>
		internal bool ShowHeaderLabelInToolbar
		{
			get { return true; }
		}

		/// <summary>
		/// In this stub these header flags are fixed, so the header shows only the label and never
		/// the navigation menu or the previous, next and home buttons; in the library they follow
		/// the task pane toolbar's header settings.
		/// </summary>
		internal bool ShowNavigationMenuInToolbar
		{
			get { return false; }
		}

		internal bool ShowNextPreviousButtonInToolbar
		{
			get { return false; }
		}

		internal bool ShowHomeButtonInToolbar
		{
			get { return false; }
		}

		internal bool WasEnterInvokedForContentControl
		{
			get { return false; }
		}

		internal TaskPaneToolbarLabelTool NavigationLabelTool
		{
			get
			{
				if (this.navigationLabelTool == null)
					this.navigationLabelTool = new TaskPaneToolbarLabelTool(this);

				return this.navigationLabelTool;
			}
		}

		internal TaskPaneToolbarMenuTool NavigationMenuTool
		{
			get
			{
				if (this.navigationMenuTool == null)
					this.navigationMenuTool = new TaskPaneToolbarMenuTool();

				return this.navigationMenuTool;
			}
		}

		internal ButtonTool NavigatePreviousTool
		{
			get
			{
				if (this.navigatePreviousTool == null)
					this.navigatePreviousTool = new ButtonTool(string.Empty);

				return this.navigatePreviousTool;
			}
		}

		internal ButtonTool NavigateNextTool
		{
			get
			{
				if (this.navigateNextTool == null)
					this.navigateNextTool = new ButtonTool(string.Empty);

				return this.navigateNextTool;
			}
		}

		internal ButtonTool NavigateHomeTool
		{
			get
			{
				if (this.navigateHomeTool == null)
					this.navigateHomeTool = new ButtonTool(string.Empty);

				return this.navigateHomeTool;
			}
		}

		internal ToolbarCloseButtonTool CloseButtonTool
		{
			get
			{
				if (this.closeButtonTool == null)
					this.closeButtonTool = new ToolbarCloseButtonTool(this);

				return this.closeButtonTool;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Selects a clicked task pane tool; a handler of BeforeTaskPaneToolSelected may cancel.
		/// </summary>
		internal void OnTaskPaneToolClick(TaskPaneTool tool)
		{
			if (tool == this.selectedTaskPaneTool)
				return;

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager != null)
			{
				BeforeTaskPaneToolSelectedEventArgs e = new BeforeTaskPaneToolSelectedEventArgs(tool);
				manager.FireEvent(ToolbarEventIds.BeforeTaskPaneToolSelected, e);
				if (e.Cancel)
					return;
			}

			this.selectedTaskPaneTool = tool;
			this.NotifyPropChange(PropertyIds.SelectedTaskPaneTool);

			if (manager != null)
				manager.FireEvent(ToolbarEventIds.AfterTaskPaneToolSelected, new TaskPaneToolbarEventArgs(this));
		}

		/// <summary>The selected tool's control stays where its tool shows it in the plain stand-in.</summary>
		internal void EnsureSelectedToolControlIsParented()
		{
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			if (this.ShouldSerializeToolResizeMode())
				Utils.SerializeProperty(info, "ToolResizeMode", this.toolResizeMode);
		}

		#endregion Methods
	}
}
