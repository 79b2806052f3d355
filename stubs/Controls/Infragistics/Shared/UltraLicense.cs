// Stand-in for the absent part of the controls library: a licence granted to a component.
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// A licence granted to a component. The stand-in <see cref="UltraLicenseProvider"/> never
	/// grants one, so no instance is made.
	/// </summary>
	public abstract class UltraLicense : License
	{
	}
}
