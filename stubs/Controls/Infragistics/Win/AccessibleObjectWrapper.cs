// Stand-in for the absent part of the controls library: the base of the accessible objects of a control's parts.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The base of the accessible objects that the library makes for the parts of its controls.</summary>
	public class AccessibleObjectWrapper : AccessibleObject
	{
		public AccessibleObjectWrapper()
		{
		}

		/// <summary>The control on whose thread the accessible object is asked (null when none).</summary>
		/// <summary>The accessible object that is handed to the accessibility clients (this one).</summary>
		public AccessibleObject AccessibleObject
		{
			get { return this; }
		}

		protected virtual Control GetMarshallingControl()
		{
			return null;
		}
	}
}
