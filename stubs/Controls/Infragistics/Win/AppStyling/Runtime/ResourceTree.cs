// Stand-in for the absent part of the controls library: the list of resources in the styling editor.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The resources of the library in the styling editor, shown as a plain TreeView. Selecting a
	/// resource raises <see cref="ResourceSelected"/>.
	/// </summary>
	internal class ResourceTree : TreeView
	{
		private ApplicationStyleLibrary applicationStyleLibrary;

		/// <summary>Raised after the selected resource changed.</summary>
		public event EventHandler ResourceSelected;

		public ResourceTree()
		{
			this.HideSelection = false;
		}

		public ApplicationStyleLibrary ApplicationStyleLibrary
		{
			get { return this.applicationStyleLibrary; }
			set
			{
				this.applicationStyleLibrary = value;
				this.RefreshResources(false);
			}
		}

		/// <summary>The selected resource (null when none).</summary>
		public ResourceSettings SelectedResource
		{
			get { return this.SelectedNode == null ? null : this.SelectedNode.Tag as ResourceSettings; }
			set
			{
				TreeNode selected = null;
				foreach (TreeNode node in this.Nodes)
				{
					if (node.Tag == value)
						selected = node;
				}
				this.SelectedNode = selected;
			}
		}

		/// <summary>The name of the selected resource ("" when none).</summary>
		public string GetSelectedObjectName()
		{
			ResourceSettings resource = this.SelectedResource;
			return resource == null ? string.Empty : resource.Key;
		}

		/// <summary>Lists the library's resources again, keeping the selection when asked and possible.</summary>
		public void RefreshResources(bool retainSelection)
		{
			ResourceSettings selected = retainSelection ? this.SelectedResource : null;
			this.BeginUpdate();
			this.Nodes.Clear();
			if (this.applicationStyleLibrary != null)
			{
				foreach (ResourceSettings resource in this.applicationStyleLibrary.Resources)
				{
					TreeNode node = this.Nodes.Add(resource.Key, resource.Key);
					node.Tag = resource;
				}
			}
			this.EndUpdate();
			if (selected != null)
				this.SelectedResource = selected;
		}

		/// <summary>Shows the selected resource's preview (the stand-in shows none).</summary>
		public void RefreshResourcePreview()
		{
		}

		/// <summary>Lists the roles that use the selected resource (the stand-in library has no role using one).</summary>
		public void PopulateUsedByList()
		{
		}

		/// <summary>Selects the resource with the name; false when the library has none.</summary>
		public bool SelectResource(string name)
		{
			TreeNode[] found = this.Nodes.Find(name, false);
			if (found.Length == 0)
				return false;
			this.SelectedNode = found[0];
			return true;
		}

		public void UpdateReferences()
		{
			this.RefreshResources(true);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			EventHandler handler = this.ResourceSelected;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
