// Stand-in for the absent part of the controls library: a named resource (shared appearance) of an application style library.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling
{
	/// <summary>A named resource of an application style library: an appearance that roles can share.</summary>
	[Serializable]
	public class ResourceSettings : KeyedSubObjectBase
	{
		public ResourceSettings(string key) : base(key)
		{
		}
	}

	/// <summary>The resources of a library, by index or name.</summary>
	[Serializable]
	public class ResourcesCollection : KeyedSubObjectsCollectionBase
	{
	}
}
