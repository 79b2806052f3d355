// Stand-in for the absent part of the controls library: the property-grid tab of the object selected in a manager's designer.
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// A property-grid tab for the object selected in the manager's designer. The stand-in has no
	/// designer, so the tab shows the properties of the component itself.
	/// </summary>
	public class SelectedObjectPropertyTab : PropertyTab
	{
		public override string TabName
		{
			get { return LocalizedText.GetString("SelectedObjectPropertyTab_TabName"); }
		}

		public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(component, attributes);
		}
	}
}
