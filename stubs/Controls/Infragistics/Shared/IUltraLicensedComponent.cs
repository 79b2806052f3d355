// Stand-in for the absent part of the controls library: a component that holds its licence.
namespace Infragistics.Shared
{
	/// <summary>A component that holds the licence it was validated with (null when none).</summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}
}
