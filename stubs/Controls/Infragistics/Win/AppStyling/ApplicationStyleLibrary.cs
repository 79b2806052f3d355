// Stand-in for the absent part of the controls library: an application style library.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling
{
	/// <summary>An application style library: its style sets (one of them the default) and its resources.</summary>
	[Serializable]
	public class ApplicationStyleLibrary : SubObjectBase
	{
		private readonly StyleSetsCollection styleSets = new StyleSetsCollection();
		private readonly ResourcesCollection resources = new ResourcesCollection();
		private string defaultStyleSet = string.Empty;

		public StyleSetsCollection StyleSets
		{
			get { return this.styleSets; }
		}

		public ResourcesCollection Resources
		{
			get { return this.resources; }
		}

		/// <summary>The name of the default style set ("" when none).</summary>
		public string DefaultStyleSet
		{
			get { return this.defaultStyleSet; }
			set { this.defaultStyleSet = value ?? string.Empty; }
		}
	}
}
