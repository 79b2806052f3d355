// Stand-in for the absent part of the controls library: the description attribute of the toolbars, whose text is looked up by key.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>A description whose text is looked up by key (once) in the assembly's string tables.</summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute2 : DescriptionAttribute
	{
		private bool loaded;

		public LocalizedDescriptionAttribute2(string description) : base(description)
		{
		}

		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
}
