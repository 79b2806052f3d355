// Stand-in for the absent part of the controls library: the data of a component's property-change event.
using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>The data of a component's property-change event: the change notice.</summary>
	public class PropertyChangedEventArgs : EventArgs
	{
		private readonly PropChangeInfo changeInfo;

		public PropertyChangedEventArgs(PropChangeInfo changeInfo)
		{
			this.changeInfo = changeInfo;
		}

		public PropChangeInfo ChangeInfo
		{
			get { return this.changeInfo; }
		}
	}

	/// <summary>Handles a component's property-change event.</summary>
	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
}
