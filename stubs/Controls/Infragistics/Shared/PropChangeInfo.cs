// Stand-in for the absent part of the controls library: the notice of a property change passed up the object tree.
using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Tells that a property of <see cref="Source"/> changed. A change of a sub-object is passed up
	/// the object tree: each level wraps the notice it got as its <see cref="Trigger"/>.
	/// </summary>
	public class PropChangeInfo : IEnumerable
	{
		private readonly object source;
		private readonly object propId;
		private readonly PropChangeInfo trigger;

		public PropChangeInfo(object source, object propId, PropChangeInfo trigger)
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		/// <summary>The object whose property changed.</summary>
		public object Source
		{
			get { return this.source; }
		}

		/// <summary>The id of the changed property (an enum value of the source's property ids).</summary>
		public object PropId
		{
			get { return this.propId; }
		}

		/// <summary>The notice of the sub-object change that caused this one (null when none).</summary>
		public PropChangeInfo Trigger
		{
			get { return this.trigger; }
		}

		/// <summary>The first notice in the chain (this one, then its triggers) with the property id, or null.</summary>
		public PropChangeInfo FindPropId(object propId)
		{
			for (PropChangeInfo info = this; info != null; info = info.trigger)
			{
				if (object.Equals(info.propId, propId))
					return info;
			}
			return null;
		}

		/// <summary>The first source in the chain that is of the type, or null.</summary>
		public object FindSource(Type type)
		{
			for (PropChangeInfo info = this; info != null; info = info.trigger)
			{
				if (type.IsInstanceOfType(info.source))
					return info.source;
			}
			return null;
		}

		/// <summary>
		/// The notice in the chain whose source is <paramref name="source"/>; with null, the last
		/// notice of the chain (the original change).
		/// </summary>
		public PropChangeInfo FindTrigger(object source)
		{
			PropChangeInfo info = this;
			while (info != null)
			{
				if (source != null && info.source == source)
					return info;
				if (source == null && info.trigger == null)
					return info;
				info = info.trigger;
			}
			return null;
		}

		/// <summary>Enumerates this notice and then its triggers.</summary>
		public IEnumerator GetEnumerator()
		{
			for (PropChangeInfo info = this; info != null; info = info.trigger)
				yield return info;
		}
	}
}
