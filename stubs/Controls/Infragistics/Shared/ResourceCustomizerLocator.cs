// Stand-in for the absent part of the controls library: finds the assembly's one ResourceCustomizer.
namespace Infragistics.Shared
{
	/// <summary>Hands on the assembly's one <see cref="ResourceCustomizer"/> (held by ResourceCustomizerHolder).</summary>
	internal static class ResourceCustomizerLocator
	{
		public static ResourceCustomizer Customizer
		{
			get { return global::ResourceCustomizerHolder.Customizer; }
		}
	}
}
