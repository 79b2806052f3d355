// Stand-in for the absent part of the controls library: an entry of the customize dialog's category lists.
namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>An entry of a category list: all tools, the unassigned tools, or a named category.</summary>
	internal class CategoryWrapper
	{
		private readonly CategoryType type;
		private readonly string text;

		internal CategoryWrapper(CategoryType type, string text)
		{
			this.type = type;
			this.text = text;
		}

		internal CategoryType Type
		{
			get { return this.type; }
		}

		/// <summary>The text shown (the category's name for a named one).</summary>
		internal string Text
		{
			get { return this.text; }
		}

		public override string ToString()
		{
			return this.text;
		}
	}
}
