/*
 * Hosts a two-tab strip with "Roles" and "Resources" pages. It puts a lazily created RoleTree and
 * ResourceTree on those pages and routes each selection, refresh, filter or context call to the
 * tree that matches it. Setting ApplicationStyleLibrary pushes the library into both trees, and
 * selection events from either tree, plus every tab switch, are re-raised as this control's
 * RoleSelected event. Selecting an object first switches to the tab that shows it, then hands the
 * object to that tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// RoleExplorer.
	/// </summary>
	public class RoleExplorer : AppStylerDialogDependentControlBase
	{
		#region Member Variables

		#region Nested

		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabRoleExplorer;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;

		#endregion // Nested

		private System.ComponentModel.Container components = null;

		private RoleTree roleTree;
		private ResourceTree resourceTree;

		/// <summary>
		/// Holds the AppStylistSupport.DeletedResourceVersion value last seen when the Roles tab
		/// was shown. Starting at int.MinValue makes the first switch to Roles refresh the
		/// highlighting unless the current version equals that value.
		/// </summary>
		private int lastDeletedResourceVersion = int.MinValue;

		private ApplicationStyleLibrary applicationStyleLibrary;

		#endregion // Member Variables

		#region Constructor

		internal RoleExplorer()
		{
			InitializeComponent();

			// Must follow InitializeComponent, because InitializeUI looks up tabs by the "Roles"
			// and "Resources" keys assigned there.
			this.InitializeUI();
		}

		#endregion // Constructor

		#region Base Overrides

		/// <summary>
		/// Disposes unmanaged resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The trees are created lazily, so either may be null; detaching the handlers
				// stops the trees from calling back into this control.
				if (null != this.roleTree)
				{
					this.roleTree.RoleSelected -= new EventHandler(roleTree_RoleSelected);
					this.roleTree.Dispose();
				}

				if (null != this.resourceTree)
				{
					this.resourceTree.ResourceSelected -= new EventHandler(resourceTree_ResourceSelected);
				}

				if (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RoleExplorer));
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.tabRoleExplorer = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			((System.ComponentModel.ISupportInitialize)(this.tabRoleExplorer)).BeginInit();
			this.tabRoleExplorer.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 20);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(278, 251);
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(278, 251);
			// 
			// tabRoleExplorer
			// 
			appearance4.BackColor = System.Drawing.Color.Transparent;
			appearance4.BorderColor = System.Drawing.Color.Transparent;
			appearance4.ForeColor = System.Drawing.Color.White;
			appearance4.TextVAlignAsString = "Bottom";
			this.tabRoleExplorer.Appearance = appearance4;
			appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(197)), ((System.Byte)(199)), ((System.Byte)(203)));
			appearance3.BorderColor = System.Drawing.Color.Transparent;
			this.tabRoleExplorer.ClientAreaAppearance = appearance3;
			this.tabRoleExplorer.Controls.AddRange(new System.Windows.Forms.Control[] {
this.ultraTabSharedControlsPage1,
this.ultraTabPageControl1,
this.ultraTabPageControl3});
			appearance2.Cursor = System.Windows.Forms.Cursors.Hand;
			appearance2.ForeColor = System.Drawing.Color.White;
			this.tabRoleExplorer.HotTrackAppearance = appearance2;
			this.tabRoleExplorer.Location = new System.Drawing.Point(8, 32);
			this.tabRoleExplorer.Name = "tabRoleExplorer";
			appearance5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			appearance5.ImageBackground = ((System.Drawing.Bitmap)(resources.GetObject("appearance4.ImageBackground")));
			appearance5.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(5, 14, 5, 0);
			appearance5.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			appearance5.TextVAlignAsString = "Bottom";
			this.tabRoleExplorer.SelectedTabAppearance = appearance5;
			this.tabRoleExplorer.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabRoleExplorer.Size = new System.Drawing.Size(280, 272);
			this.tabRoleExplorer.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Flat;
			appearance7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			this.tabRoleExplorer.TabHeaderAreaAppearance = appearance7;
			this.tabRoleExplorer.TabIndex = 0;
			ultraTab1.Key = "Roles";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Roles";
			ultraTab2.Key = "Resources";
			ultraTab2.TabPage = this.ultraTabPageControl3;
			ultraTab2.Text = "Resources";
			this.tabRoleExplorer.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
ultraTab1,
ultraTab2});
			this.tabRoleExplorer.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.tabRoleExplorer.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.tabRoleExplorer.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.tabRoleExplorer.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabRoleExplorer_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(278, 251);
			// 
			// RoleExplorer
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(21)), ((System.Byte)(28)), ((System.Byte)(85)));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
this.tabRoleExplorer});
			this.Name = "RoleExplorer";
			this.Size = new System.Drawing.Size(304, 312);
			((System.ComponentModel.ISupportInitialize)(this.tabRoleExplorer)).EndInit();
			this.tabRoleExplorer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion // Base Overrides

		#region Methods

		#region Private

		/// <summary>
		/// Reading the RoleTree and ResourceTree properties here creates both trees and hooks their
		/// events during construction. Both start with whatever library is set at that time,
		/// normally null, and receive later libraries through the ApplicationStyleLibrary setter.
		/// </summary>
		private void InitializeUI()
		{
			// Setup the Tab Control for this UserControl and bring it ot the front
			//
			this.tabRoleExplorer.Dock = DockStyle.Fill;
			this.tabRoleExplorer.BringToFront();


			// Setup the Roles Page of the Tab Control.
			//
			this.tabRoleExplorer.Tabs["Roles"].TabPage.Controls.Add(this.RoleTree);
			this.RoleTree.Dock = DockStyle.Fill;
			this.RoleTree.BringToFront();


			// Setup the Resources Page of the Tab Control.
			//
			this.tabRoleExplorer.Tabs["Resources"].TabPage.Controls.Add(this.ResourceTree);
			this.ResourceTree.Dock = DockStyle.Fill;
			this.ResourceTree.BringToFront();
		}

		private void ClearSelectedObject()
		{
			// Without a library there is nothing to clear, so the current selection is left as it
			// is.
			if ( null == this.ApplicationStyleLibrary )
				return;

			switch( this.tabRoleExplorer.SelectedTab.Key )
			{
				case "Roles":
					this.SetSelectedRole( null );
					break;
				case "Resources":
					this.SetSelectedResource( null );
					break;
			}
		}

		#endregion // Private

		#region Internal

		internal void EnableControls()
		{
			// The role tree needs a selected style set, while the resource tree only needs a
			// library to be present.
			bool isEnabled = this.AppStylistSupport.HasSelectedStyleSet;
			this.RoleTree.Enabled = isEnabled;
			this.ResourceTree.Enabled = null != this.ApplicationStyleLibrary;
		}


		internal void FilterBy( string componentRoleName )
		{
			this.RoleTree.FilterBy( componentRoleName );
		}

		internal ComponentRoleFilterState GetComponentRoleFilterState( string name )
		{
			return this.RoleTree.GetComponentRoleFilterState( name );
		}

		/// <summary>
		/// Returns Resource or None on the Resources tab, asks the role tree on the Roles tab, and
		/// returns Unknown when no tab is selected or the key is not recognised.
		/// </summary>
		internal RoleExplorerContext GetCurrentContext()
		{
			UltraTab selectedTab = this.tabRoleExplorer.SelectedTab;
			if ( null == selectedTab )
				return RoleExplorerContext.Unknown;

			if ( selectedTab.Key == "Resources" )
			{
				// If no resource is selected, then we're either in the 'None' context, namely,
				// that we do not have a style-set, or there are no resources present.
				//
				if ( null != this.ResourceTree.SelectedResource )
					return RoleExplorerContext.Resource;
				
				return RoleExplorerContext.None;
			}

			if ( selectedTab.Key == "Roles" )
				return this.RoleTree.GetCurrentContext();

			return RoleExplorerContext.Unknown;
		}

		internal string GetSelectedObjectName()
		{
			// Returns null early when the current tab's tree has no selection, so neither tree is
			// asked for a name.
			if ( null == this.SelectedObject )
				return null;

			UltraTab selectedTab = this.tabRoleExplorer.SelectedTab;
			if ( null == selectedTab )
				return null;

			switch ( selectedTab.Key )
			{
				case "Roles":
					return this.RoleTree.GetSelectedObjectName();

				case "Resources":
					return this.ResourceTree.GetSelectedObjectName();
			}

			return null;
		}

		internal void RefreshFilterList()
		{
			this.RoleTree.RefreshFilterList();
		}

		internal void RefreshResources()
		{
			// By default the refreshed resource list does not keep its previous selection.
			this.RefreshResources( false );
		}

		internal void RefreshResources( bool retainSelection )
		{
			this.ResourceTree.RefreshResources( retainSelection );
		}

		internal void RefreshResourcePreview()
		{
			this.ResourceTree.RefreshResourcePreview();
		}

		internal void RefreshUsedByList()
		{
			this.ResourceTree.PopulateUsedByList();
		}

		internal void SelectComponentRole( string name )
		{
			// The tab switches only if the tree reports that it found and selected the name;
			// otherwise the current tab stays shown.
			bool select = this.RoleTree.SelectComponentRole( name );
			if ( select )
				this.tabRoleExplorer.SelectedTab = this.tabRoleExplorer.Tabs["Roles"];
		}

		internal void SelectResource( string name )
		{
			bool select = this.ResourceTree.SelectResource( name );
			if ( select )
				this.tabRoleExplorer.SelectedTab = this.tabRoleExplorer.Tabs["Resources"];
		}

		internal void SelectUIRole( string name )
		{
			// Uses RoleState.Normal when no state is given.
			SelectUIRole( name, RoleState.Normal );
		}

		internal void SelectUIRole( string name, RoleState roleState )
		{
			bool select = this.RoleTree.SelectUIRole( name, roleState );
			if ( select )
				this.tabRoleExplorer.SelectedTab = this.tabRoleExplorer.Tabs["Roles"];
		}

		/// <summary>
		/// RoleNode, ComponentRoleInfo and SharedObjectInfo go to the role tree, ResourceSettings
		/// goes to the resource tree, and null clears the selection on the current tab. Any other
		/// type is ignored.
		/// </summary>
		internal void SetSelectedObject( object newSelectedObject )
		{
			// Role?
			//
			if ( newSelectedObject is RoleNode || newSelectedObject is ComponentRoleInfo || newSelectedObject is SharedObjectInfo )
			{
				this.SetSelectedRole( newSelectedObject );
				return;
			}

			// Resource?
			ResourceSettings resourceSettings = newSelectedObject as ResourceSettings;
			if ( null != resourceSettings )
			{
				this.SetSelectedResource( resourceSettings );
				return;
			}

			// Null?
			if ( null == newSelectedObject )
				this.ClearSelectedObject();
		}

		private void SetSelectedRole( object roleNode )
		{
			// The tab is switched before the tree selection is set, so SelectedTabChanged, and
			// with it RoleSelected, can be raised before the tree holds the new object.
			tabRoleExplorer.SelectedTab = tabRoleExplorer.Tabs["Roles"];
			this.RoleTree.SelectedObject = roleNode;
		}

		private void SetSelectedResource( ResourceSettings resourceSettings )
		{
			tabRoleExplorer.SelectedTab = tabRoleExplorer.Tabs["Resources"];
			this.ResourceTree.SelectedResource = resourceSettings;
		}

		internal void UpdateReferences()
		{
			this.RoleTree.UpdateReferences();
			this.ResourceTree.UpdateReferences();
		}

		internal void UpdateUsedStateOfAllRoles()
		{
			this.RoleTree.HighlightUsedRoles();
		}

		internal void UpdateUsedStateOfSelectedRoleNode()
		{

			RoleExplorerContext context;
			// Only the role-related contexts update the node; Resource, None and Unknown leave it
			// unchanged.
			switch ( context = this.GetCurrentContext() )
			{
				case RoleExplorerContext.UIRole:
				case RoleExplorerContext.ComponentRole:
				case RoleExplorerContext.StyleSet:
				case RoleExplorerContext.SharedObjectRole:
					this.RoleTree.UpdateUsedStateOfSelectedRoleNode();
					break;
			}
		}

		#endregion // Internal

		#endregion Methods

		#region Properties
		#region Internal

		internal ApplicationStyleLibrary ApplicationStyleLibrary
		{
			get { return this.applicationStyleLibrary; }
			set
			{
				// Assigning the same instance again returns early, so the trees are not given the
				// library a second time.
				if ( object.ReferenceEquals( this.applicationStyleLibrary, value ) )
					return;
				
				this.applicationStyleLibrary = value;
				
				this.RoleTree.ApplicationStyleLibrary = this.applicationStyleLibrary;
				this.ResourceTree.ApplicationStyleLibrary = this.applicationStyleLibrary;
			}
		}

		internal object SelectedObject
		{
			get
			{
				UltraTab selectedTab = this.tabRoleExplorer.SelectedTab;
				if ( null == selectedTab )
					return null;


				// The result depends on the visible tab, so a selection in the hidden tree is not
				// reported.
				switch( selectedTab.Key )
				{
					case "Roles":
						return this.roleTree.SelectedObject;

					case "Resources":
						return this.ResourceTree.SelectedResource;
				}

				return null;
			}
		}

		internal RoleTree RoleTree
		{
			get
			{
				// The tree is created on first access and receives the current library. From then
				// on the ApplicationStyleLibrary setter keeps it in sync.
				if ( null == this.roleTree )
				{
					this.roleTree = new RoleTree();
					this.roleTree.ApplicationStyleLibrary = this.ApplicationStyleLibrary;
					this.roleTree.RoleSelected += new EventHandler( roleTree_RoleSelected );
				}
				
				return this.roleTree;
			}
		}

		internal ResourceTree ResourceTree
		{
			get
			{
				if ( null == this.resourceTree )
				{
					this.resourceTree = new ResourceTree();
					this.resourceTree.ApplicationStyleLibrary = this.ApplicationStyleLibrary;
					this.resourceTree.ResourceSelected += new EventHandler( resourceTree_ResourceSelected );
				}

				return this.resourceTree;
			}
		}

		#endregion // Internal

		#region Private

		private void resourceTree_ResourceSelected( object sender, EventArgs e )
		{
			this.OnRoleSelected();
		}

		private void roleTree_RoleSelected( object sender, EventArgs e )
		{
			this.OnRoleSelected();
		}

		private void tabRoleExplorer_SelectedTabChanged( object sender, SelectedTabChangedEventArgs e )
		{
			// Highlighting is rerun only when a resource deletion has changed the version since
			// the last refresh. For example, if 3 was recorded and the version is now 4,
			// HighlightUsedRoles runs and 4 is stored. A later switch while the version is still 4
			// skips the refresh.
			if ( e.Tab.Key == "Roles" && this.lastDeletedResourceVersion != this.AppStylistSupport.DeletedResourceVersion )
			{
				this.RoleTree.HighlightUsedRoles();
				this.lastDeletedResourceVersion = this.AppStylistSupport.DeletedResourceVersion;
			}

			// Raised on every tab change, whichever tab was chosen, so listeners can re-read
			// SelectedObject and GetCurrentContext.
			OnRoleSelected();
		}

		#endregion // Private
		#endregion // Properties

		#region Events

		internal event EventHandler RoleSelected;
		/// <summary>
		/// Raises RoleSelected with this control as the sender; does nothing when there are no
		/// subscribers.
		/// </summary>
		protected virtual void OnRoleSelected()
		{
			if ( null != this.RoleSelected )
				this.RoleSelected( this, EventArgs.Empty );
		}

		#endregion // Events

		#region Base class overrides
		#region LocalizeStrings
		internal override void LocalizeStrings()
		{
			base.LocalizeStrings ();

			// Only the displayed text is localized. The tab keys stay "Roles" and "Resources", so
			// every key lookup in this class keeps working.
			this.tabRoleExplorer.Tabs["Roles"].Text = StringResources.GetString("RoleExplorer_Tab_Roles");
			this.tabRoleExplorer.Tabs["Resources"].Text = StringResources.GetString("RoleExplorer_Tab_Resources");
		}
		#endregion // LocalizeStrings
		#endregion // Base class overrides
	}
}
