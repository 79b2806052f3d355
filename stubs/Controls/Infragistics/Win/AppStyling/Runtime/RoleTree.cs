// Stand-in for the absent part of the controls library: the tree of roles in the styling editor.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// The tree of roles in the styling editor, shown as a plain TreeView: a root node for all
	/// components with the style sets of the library under it. Selecting a node raises
	/// <see cref="RoleSelected"/>; component roles can be filtered out by name.
	/// </summary>
	internal class RoleTree : TreeView
	{
		public const string AllComponentsNodeKey = "AllComponents";
		public const string InboxComponentsNodeKey = "InboxComponents";
		public const string InfragisticsComponentsNodeKey = "LibraryComponents";

		private readonly HashSet<string> hiddenComponentRoles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		private ApplicationStyleLibrary applicationStyleLibrary;

		/// <summary>Raised after the selected role changed.</summary>
		public event EventHandler RoleSelected;

		public RoleTree()
		{
			this.HideSelection = false;
			this.Populate();
		}

		public ApplicationStyleLibrary ApplicationStyleLibrary
		{
			get { return this.applicationStyleLibrary; }
			set
			{
				this.applicationStyleLibrary = value;
				this.Populate();
			}
		}

		/// <summary>The selected node's object (a role, or the key of a root node); null when none.</summary>
		public object SelectedObject
		{
			get { return this.SelectedNode == null ? null : this.SelectedNode.Tag; }
			set { this.SelectedNode = value == null ? null : this.FindNode(this.Nodes, value); }
		}

		/// <summary>Hides the component role with the name (shows it again when called a second time).</summary>
		public void FilterBy(string componentRoleName)
		{
			if (!this.hiddenComponentRoles.Remove(componentRoleName))
				this.hiddenComponentRoles.Add(componentRoleName);
		}

		public ComponentRoleFilterState GetComponentRoleFilterState(string name)
		{
			return this.hiddenComponentRoles.Contains(name) ? ComponentRoleFilterState.Hidden : ComponentRoleFilterState.Shown;
		}

		public RoleExplorerContext GetCurrentContext()
		{
			return Utils.GetRoleContext(this.SelectedObject);
		}

		/// <summary>The text of the selected node ("" when none).</summary>
		public string GetSelectedObjectName()
		{
			return this.SelectedNode == null ? string.Empty : this.SelectedNode.Text;
		}

		public void RefreshFilterList()
		{
			this.Populate();
		}

		/// <summary>Selects the node of the component role; false when the tree has none.</summary>
		public bool SelectComponentRole(string name)
		{
			return this.SelectByText(name);
		}

		/// <summary>Selects the node of the UI role; false when the tree has none.</summary>
		public bool SelectUIRole(string name, RoleState roleState)
		{
			return this.SelectByText(name);
		}

		/// <summary>Shows the library's current content again.</summary>
		public void UpdateReferences()
		{
			this.Populate();
		}

		/// <summary>Marks the roles that the library styles (the stand-in library styles none).</summary>
		public void HighlightUsedRoles()
		{
		}

		public void UpdateUsedStateOfSelectedRoleNode()
		{
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			EventHandler handler = this.RoleSelected;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		private void Populate()
		{
			this.BeginUpdate();
			this.Nodes.Clear();
			TreeNode all = this.Nodes.Add(AllComponentsNodeKey, AllComponentsNodeKey);
			all.Tag = AllComponentsNodeKey;
			if (this.applicationStyleLibrary != null)
			{
				foreach (StyleSetSettings styleSet in this.applicationStyleLibrary.StyleSets)
				{
					TreeNode node = all.Nodes.Add(styleSet.Key, styleSet.Key);
					node.Tag = styleSet;
				}
			}
			all.Expand();
			this.EndUpdate();
		}

		private bool SelectByText(string text)
		{
			TreeNode[] found = this.Nodes.Find(text, true);
			if (found.Length == 0)
				return false;
			this.SelectedNode = found[0];
			return true;
		}

		private TreeNode FindNode(TreeNodeCollection nodes, object tag)
		{
			foreach (TreeNode node in nodes)
			{
				if (object.Equals(node.Tag, tag))
					return node;
				TreeNode found = this.FindNode(node.Nodes, tag);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
