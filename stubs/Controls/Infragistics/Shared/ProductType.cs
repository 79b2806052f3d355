// Stand-in for the absent part of the controls library: the kind of a licensed product.
namespace Infragistics.Shared
{
	/// <summary>The kind of a licensed product.</summary>
	public enum ProductType
	{
		WinFormsComponent = 0,
	}
}
