// Stand-in for the absent part of the controls library: the base of the components that manage a form's controls.
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>The base of the components (form manager, toolbars manager) that manage a form and its controls.</summary>
	public abstract class UltraComponentControlManagerBase : Component
	{
		protected UltraComponentControlManagerBase()
		{
		}

		protected UltraComponentControlManagerBase(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}
	}
}
