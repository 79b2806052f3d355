// Stand-in for the absent part of the controls library: the helpers the customize dialog and the customizers share.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Fills and searches the category and tool lists of the customize dialog (a ListBox holds the
	/// wrappers themselves, a combo editor holds them as the items' data values), draws their items
	/// plainly, and shows the customizers' dialogs.
	/// </summary>
	internal static class DesignerUtilities
	{
		/// <summary>Whether the screen point lies over the visible control.</summary>
		internal static bool IsPointOverControl(Control control, Point screenPt)
		{
			if (control == null || !control.IsHandleCreated || !control.Visible)
				return false;
			return control.RectangleToScreen(control.ClientRectangle).Contains(screenPt);
		}

		/// <summary>Shows the dialog modally over the manager's container.</summary>
		internal static DialogResult ShowDialog(UltraToolbarsManager manager, Form form, bool inTransaction)
		{
			Control owner = manager == null ? null : manager.DockWithinContainer;
			return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
		}

		/// <summary>
		/// Adds the categories of the manager's tools (sorted by name), after them the entry of the
		/// tools without a category (<paramref name="includeUnassigned"/>) and first the entry of all
		/// tools (<paramref name="includeAllCommands"/>).
		/// </summary>
		internal static void LoadCategoriesIntoControl(UltraToolbarsManager manager, Control listControl, bool includeUnassigned, bool includeAllCommands)
		{
			List<CategoryWrapper> entries = new List<CategoryWrapper>();
			if (includeAllCommands)
				entries.Add(new CategoryWrapper(CategoryType.AllCommands, LocalizedText.GetString("CustomizeCategoryAllCommands")));
			List<string> names = new List<string>();
			bool hasUnassigned = false;
			foreach (ToolBase tool in manager.Tools)
			{
				string category = tool.CategoryResolved;
				if (string.IsNullOrEmpty(category))
					hasUnassigned = true;
				else if (!names.Contains(category))
					names.Add(category);
			}
			names.Sort();
			foreach (string name in names)
				entries.Add(new CategoryWrapper(CategoryType.Standard, name));
			if (includeUnassigned && (hasUnassigned || !includeAllCommands))
				entries.Add(new CategoryWrapper(CategoryType.UnassignedCommands, LocalizedText.GetString("CustomizeCategoryUnassigned")));

			ListBox listBox = listControl as ListBox;
			UltraComboEditor combo = listControl as UltraComboEditor;
			foreach (CategoryWrapper entry in entries)
			{
				if (listBox != null)
					listBox.Items.Add(entry);
				else if (combo != null)
					combo.Items.Add(entry, entry.Text);
			}
		}

		/// <summary>
		/// The index of the entry of the kind in the list (-1 when none). A search for
		/// <see cref="CategoryType.UserDefined"/> finds the named category called <paramref name="text"/>.
		/// </summary>
		internal static int FindCategoryInListControl(CategoryType type, string text, Control listControl)
		{
			ListBox listBox = listControl as ListBox;
			UltraComboEditor combo = listControl as UltraComboEditor;
			int count = listBox != null ? listBox.Items.Count : combo != null ? combo.Items.Count : 0;
			for (int i = 0; i < count; i++)
			{
				CategoryWrapper entry = (listBox != null ? listBox.Items[i] : combo.Items[i].DataValue) as CategoryWrapper;
				if (entry == null)
					continue;
				if (type == CategoryType.UserDefined)
				{
					if (entry.Type == CategoryType.Standard && entry.Text == text)
						return i;
				}
				else if (entry.Type == type)
					return i;
			}
			return -1;
		}

		/// <summary>Fills the list with the manager's tools of the category, sorted by caption.</summary>
		internal static void LoadToolsList(UltraToolbarsManager manager, ListBox list, CategoryWrapper category, bool designMode)
		{
			List<ToolWrapper> tools = new List<ToolWrapper>();
			foreach (ToolBase tool in manager.Tools)
			{
				string toolCategory = tool.CategoryResolved;
				bool matches;
				switch (category.Type)
				{
					case CategoryType.AllCommands:
						matches = true;
						break;
					case CategoryType.UnassignedCommands:
						matches = string.IsNullOrEmpty(toolCategory);
						break;
					default:
						matches = toolCategory == category.Text;
						break;
				}
				if (matches)
					tools.Add(new ToolWrapper(tool));
			}
			tools.Sort(delegate(ToolWrapper x, ToolWrapper y) { return string.Compare(x.ToString(), y.ToString(), System.StringComparison.CurrentCulture); });
			foreach (ToolWrapper wrapper in tools)
				list.Items.Add(wrapper);
		}

		/// <summary>Draws an item of an owner-drawn list plainly: its text on the list's colours.</summary>
		internal static void ProcessDrawItem(UltraToolbarsManager manager, Form dialog, object sender, DrawItemEventArgs e)
		{
			ListBox list = sender as ListBox;
			e.DrawBackground();
			if (list != null && e.Index >= 0 && e.Index < list.Items.Count)
				TextRenderer.DrawText(e.Graphics, list.Items[e.Index].ToString(), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			e.DrawFocusRectangle();
		}

		/// <summary>Gives an item of an owner-drawn list the height of a line of the list's font.</summary>
		internal static void ProcessMeasureItem(UltraToolbarsManager manager, Form dialog, object sender, MeasureItemEventArgs e)
		{
			Control list = sender as Control;
			Font font = list == null ? Control.DefaultFont : list.Font;
			e.ItemHeight = font.Height + 4;
		}
	}
}
