// Stand-in for the absent part of the controls library: its description attribute `da`, whose text is looked up by key.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>A description whose text is looked up by key (once) in the assembly's string tables.</summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class da : DescriptionAttribute
	{
		private bool loaded;

		public da(string description) : base(description)
		{
		}

		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					this.DescriptionValue = EmbeddedStringTable.GetString(null, base.Description);
				}
				return base.Description;
			}
		}
	}
}
