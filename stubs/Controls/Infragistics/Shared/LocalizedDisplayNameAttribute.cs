// Stand-in for the absent part of the controls library: the display-name attribute whose name is looked up by key.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>A display name looked up by key (once) in the assembly's string tables.</summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
	{
		private bool loaded;

		public LocalizedDisplayNameAttribute(string displayName) : base(displayName)
		{
		}

		public override string DisplayName
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					this.DisplayNameValue = SR.GetString(base.DisplayName);
				}
				return base.DisplayName;
			}
		}
	}
}
