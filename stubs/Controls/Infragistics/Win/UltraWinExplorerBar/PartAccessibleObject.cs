// Stand-in for the absent part of the controls library: the accessible object of a part of an explorer bar.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The accessible object of a part of an explorer bar: its name and state read when asked, and its role.</summary>
	internal class PartAccessibleObject : AccessibleObjectWrapper
	{
		private readonly Func<string> name;
		private readonly AccessibleRole role;
		private readonly Func<AccessibleStates> state;

		public PartAccessibleObject(Func<string> name, AccessibleRole role, Func<AccessibleStates> state)
		{
			this.name = name;
			this.role = role;
			this.state = state;
		}

		public override string Name
		{
			get { return this.name(); }
		}

		public override AccessibleRole Role
		{
			get { return this.role; }
		}

		public override AccessibleStates State
		{
			get { return this.state(); }
		}
	}
}
