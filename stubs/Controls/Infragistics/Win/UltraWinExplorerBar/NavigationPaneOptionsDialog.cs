// Stand-in for the absent part of the controls library: the navigation pane options dialog.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The navigation pane options dialog: the groups the user may hide, each checked while it is
	/// visible; OK shows and hides them as checked.
	/// </summary>
	public class NavigationPaneOptionsDialog : Form
	{
		private readonly UltraExplorerBar explorerBar;
		private readonly CheckedListBox groupList = new CheckedListBox();

		public NavigationPaneOptionsDialog(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
			this.Text = explorerBar.Name;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;

			this.groupList.Dock = DockStyle.Fill;
			this.groupList.CheckOnClick = true;
			foreach (UltraExplorerBarGroup group in explorerBar.Groups)
			{
				if (group.SettingsResolved.NavigationAllowHide)
					this.groupList.Items.Add(new GroupEntry(group), group.Visible);
			}

			Button ok = new Button();
			ok.Text = DialogResult.OK.ToString();
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Right;
			Button cancel = new Button();
			cancel.Text = DialogResult.Cancel.ToString();
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Dock = DockStyle.Right;
			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = ok.Height + 6;
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);

			this.Controls.Add(this.groupList);
			this.Controls.Add(buttons);
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (this.DialogResult != DialogResult.OK)
				return;
			for (int i = 0; i < this.groupList.Items.Count; i++)
				((GroupEntry)this.groupList.Items[i]).Group.Visible = this.groupList.GetItemChecked(i);
		}

		/// <summary>A group in the list, shown by its text.</summary>
		private class GroupEntry
		{
			public readonly UltraExplorerBarGroup Group;

			public GroupEntry(UltraExplorerBarGroup group)
			{
				this.Group = group;
			}

			public override string ToString()
			{
				return this.Group.Text;
			}
		}
	}
}
