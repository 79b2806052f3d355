// Stand-in for the absent part of the controls library: the designer of a toolbars manager, as the in-place customizer uses it.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>The design-time designer of a toolbars manager (none exists outside a designer host).</summary>
	public interface IUltraToolbarsManagerDesigner
	{
		/// <summary>The component being designed.</summary>
		IComponent Component { get; }

		/// <summary>Whether the component is inherited and may not be changed.</summary>
		bool IsInheritedReadOnly { get; }

		/// <summary>Brings the designer's state in line with the manager's design mode.</summary>
		void VerifyDesignModeState();
	}
}
