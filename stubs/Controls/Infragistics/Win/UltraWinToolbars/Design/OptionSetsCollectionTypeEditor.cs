// Stand-in for the absent part of the controls library: the property-grid editor of a manager's option sets.
using System;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>Edits a manager's option sets in a property grid (the standard collection editor).</summary>
	public class OptionSetsCollectionTypeEditor : CollectionEditor
	{
		public OptionSetsCollectionTypeEditor(Type type) : base(type)
		{
		}
	}
}
