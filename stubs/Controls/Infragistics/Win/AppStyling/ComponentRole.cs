// Stand-in for the absent part of the controls library: the style role of a component and its cache of resolved values.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// The style role of a component: its UI roles by index, its style properties and a cache of
	/// resolved property values. No application style is loaded by the stand-in, so the role
	/// holds no style properties and its view style is Standard.
	/// </summary>
	public class ComponentRole
	{
		private readonly Dictionary<int, UIRole> roles = new Dictionary<int, UIRole>();
		private readonly Dictionary<int, object> cachedValues = new Dictionary<int, object>();
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		private int propertiesCacheCount;

		public ComponentRole(string name)
		{
		}

		/// <summary>The role, named <paramref name="name"/>, of the component.</summary>
		public ComponentRole(IComponent component, string name) : this(name)
		{
		}

		public ViewStyle ViewStyle
		{
			get { return ViewStyle.Standard; }
		}

		/// <summary>One past the highest cache index used so far.</summary>
		public int PropertiesCacheCount
		{
			get { return this.propertiesCacheCount; }
			protected set { this.propertiesCacheCount = value; }
		}

		/// <summary>The glyph of check boxes drawn in the component's style (null: none is loaded).</summary>
		public GlyphInfoBase CheckBoxGlyphInfo
		{
			get { return null; }
		}

		/// <summary>The glyph of radio buttons drawn in the component's style (null: none is loaded).</summary>
		public GlyphInfoBase RadioButtonGlyphInfo
		{
			get { return null; }
		}

		/// <summary>The object that marshals style notices onto the component's thread (none by default).</summary>
		protected virtual ISynchronizeInvoke SynchronizingObject
		{
			get { return null; }
		}

		/// <summary>The names of the UI roles of the component (none by default).</summary>
		protected virtual string[] GetRoleNames()
		{
			return new string[0];
		}

		/// <summary>
		/// Called when the style that applies to the component changed. The stand-in loads no
		/// style, so it never changes.
		/// </summary>
		protected virtual void OnStyleChanged()
		{
		}

		/// <summary>Called after the cached style values were cleared (by <see cref="ClearCachedPropertyValues"/>).</summary>
		protected virtual void OnStyleCachedCleared()
		{
		}

		/// <summary>The UI role with the index (made on first use).</summary>
		public UIRole GetRole(int index)
		{
			UIRole role;
			if (!this.roles.TryGetValue(index, out role))
			{
				role = new UIRole();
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
			if (controlVal != null && !IsDefault(controlVal, defVal))
				value = controlVal;
			else if (styleVal != null && !IsDefault(styleVal, defVal))
				value = styleVal;
			else
				value = resolveVal;
			this.cachedValues[index] = value;
			if (index >= this.propertiesCacheCount)
				this.propertiesCacheCount = index + 1;
			return value;
		}

		// The default is one value, or any of the values of an array of defaults.
		private static bool IsDefault(object value, object defVal)
		{
			object[] defaults = defVal as object[];
			if (defaults != null)
				return Array.IndexOf(defaults, value) >= 0;
			return object.Equals(value, defVal);
		}

		public bool GetCachedProperty(int index, out object value)
		{
			return this.cachedValues.TryGetValue(index, out value);
		}

		public void ClearCachedPropertyValues()
		{
			this.cachedValues.Clear();
			this.OnStyleCachedCleared();
		}
	}
}
