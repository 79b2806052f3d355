// Stand-in for the absent part of the controls library: a style set of an application style library.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling
{
	/// <summary>A named style set of an application style library.</summary>
	[Serializable]
	public class StyleSetSettings : KeyedSubObjectBase
	{
		public StyleSetSettings(string key) : base(key)
		{
		}
	}

	/// <summary>The style sets of a library, by index or name.</summary>
	[Serializable]
	public class StyleSetsCollection : KeyedSubObjectsCollectionBase
	{
		public StyleSetSettings this[int index]
		{
			get { return (StyleSetSettings)this.GetItem(index); }
		}

		public StyleSetSettings this[string key]
		{
			get { return (StyleSetSettings)this.GetItem(key); }
		}
	}
}
