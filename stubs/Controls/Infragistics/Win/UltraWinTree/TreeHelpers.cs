// Stand-in for the absent part of the controls library: the tree's small helpers (focus, label editor, editor owner, images, editor manager, column defaults).
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>Small helpers of the tree.</summary>
	internal static class TreeUtils
	{
		/// <summary>Gives the control the focus when it can take it.</summary>
		internal static void FocusControl(Control control)
		{
			if (control != null && control.CanFocus)
				control.Focus();
		}
	}

	/// <summary>
	/// Edits a node's label. The plain stand-in edits no text itself: it holds the node being
	/// edited and the text that <see cref="UltraTree"/> gives the node when the edit ends.
	/// </summary>
	internal class LabelEditNodeBase
	{
		private readonly UltraTree tree;
		private UltraTreeNode node;
		private string text;
		private bool active;

		internal LabelEditNodeBase(UltraTree tree)
		{
			this.tree = tree;
		}

		internal bool Active
		{
			get { return this.active; }
			set
			{
				this.active = value;
				if (!value)
					this.node = null;
			}
		}

		/// <summary>The edited text (starts as the node's text).</summary>
		internal string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

		internal void SetupEdit(UltraTreeNode editNode)
		{
			this.node = editNode;
			this.text = editNode.Text;
		}

		internal void Show(bool takeFocus)
		{
			this.active = this.node != null;
		}
	}

	/// <summary>The owner of the editors of the tree's nodes and cells.</summary>
	internal class UltraTreeEditorOwner : EmbeddableEditorOwnerBase
	{
		private readonly UltraTree tree;

		internal UltraTreeEditorOwner(UltraTree tree)
		{
			this.tree = tree;
		}

		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			UltraTreeNodeCell cell = ownerContext as UltraTreeNodeCell;
			if (cell != null)
				return cell.Column.SettingsResolved.GetEditor(cell);
			UltraTreeNode node = ownerContext as UltraTreeNode;
			return node == null ? null : node.EditorResolved;
		}

		/// <summary>The value shown for the context: a cell's value or a node's text.</summary>
		public override object GetValue(object ownerContext)
		{
			UltraTreeNodeCell cell = ownerContext as UltraTreeNodeCell;
			if (cell != null)
				return cell.Value;
			UltraTreeNode node = ownerContext as UltraTreeNode;
			return node == null ? null : node.Text;
		}

		public override Control GetControl(object ownerContext)
		{
			return this.tree;
		}
	}

	/// <summary>The images a node shows before or after its text.</summary>
	public class ImagesCollection : SubObjectBase, IEnumerable
	{
		private readonly ArrayList images = new ArrayList();

		public int Count
		{
			get { return this.images.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return this.images.GetEnumerator();
		}
	}

	/// <summary>The editors the column settings hand to the cells (the stand-in keeps none).</summary>
	internal class EmbeddableEditorManager
	{
		private readonly UltraTreeColumnSettings settings;

		internal EmbeddableEditorManager(UltraTreeColumnSettings settings)
		{
			this.settings = settings;
		}
	}

	/// <summary>The defaults of the column settings when nothing is set.</summary>
	internal static class ColumnSettingsUltimateDefaults
	{
		internal static readonly Size ColumnHeaderImageSize = new Size(16, 16);
	}
}
