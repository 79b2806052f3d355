// Stand-in for the absent part of the controls library: the style role of a component and its cache of resolved values.
using System.Collections.Generic;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// The style role of a component: its UI roles by index, its style properties and a cache of
	/// resolved property values. No application style is loaded by the stand-in, so the role
	/// holds no style properties and its view style is Standard.
	/// </summary>
	public class ComponentRole
	{
		private readonly string name;
		private readonly Dictionary<int, UIRole> roles = new Dictionary<int, UIRole>();
		private readonly Dictionary<int, object> cachedValues = new Dictionary<int, object>();
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		private int propertiesCacheCount;

		public ComponentRole(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return this.name; }
		}

		public ViewStyle ViewStyle
		{
			get { return ViewStyle.Standard; }
		}

		/// <summary>One past the highest cache index used so far.</summary>
		public int PropertiesCacheCount
		{
			get { return this.propertiesCacheCount; }
		}

		/// <summary>The UI role with the index (made on first use).</summary>
		public UIRole GetRole(int index)
		{
			UIRole role;
			if (!this.roles.TryGetValue(index, out role))
			{
				role = new UIRole(this.name + "." + index);
				this.roles.Add(index, role);
			}
			return role;
		}

		/// <summary>The control's settings are used and no style (none is loaded).</summary>
		public ResolutionOrderInfo GetResolutionOrderInfo()
		{
			return new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
		}

		public bool HasProperty(string name)
		{
			return this.properties.ContainsKey(name);
		}

		public object GetProperty(string name)
		{
			object value;
			return this.properties.TryGetValue(name, out value) ? value : null;
		}

		/// <summary>
		/// Resolves a value and caches it under the index: the control's value when it is not the
		/// default, else the style's value when there is one, else <paramref name="resolveVal"/>.
		/// </summary>
		public object CachePropertyValue(object styleVal, object controlVal, object defVal, object resolveVal, int index)
		{
			object value;
			if (!object.Equals(controlVal, defVal))
				value = controlVal;
			else if (styleVal != null && !object.Equals(styleVal, defVal))
				value = styleVal;
			else
				value = resolveVal;
			this.cachedValues[index] = value;
			if (index >= this.propertiesCacheCount)
				this.propertiesCacheCount = index + 1;
			return value;
		}

		public bool GetCachedProperty(int index, out object value)
		{
			return this.cachedValues.TryGetValue(index, out value);
		}

		public void ClearCachedPropertyValues()
		{
			this.cachedValues.Clear();
		}
	}
}
