// Stand-in for the absent part of the controls library: a category of colours in an application style.
namespace Infragistics.AppStyling
{
	/// <summary>A named category of colours; the default and the empty category have no name of their own.</summary>
	public class ColorCategory
	{
		private readonly string name;

		public ColorCategory(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}

		/// <summary>Whether this is the default category (made with the name null).</summary>
		public bool IsDefault
		{
			get { return this.name == null; }
		}

		/// <summary>Whether this is the empty category (made with the name "").</summary>
		public bool IsNone
		{
			get { return this.name != null && this.name.Length == 0; }
		}
	}
}
