// Stand-in for the absent part of the controls library: the description attribute of the list view, whose text is looked up by key.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>A description whose text is looked up by key (once) in the assembly's string tables.</summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute3 : DescriptionAttribute
	{
		private bool loaded;

		public LocalizedDescriptionAttribute3(string description) : base(description)
		{
		}

		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					this.DescriptionValue = ResourceStrings.GetUncustomizedString(null, base.Description);
				}
				return base.Description;
			}
		}
	}
}
