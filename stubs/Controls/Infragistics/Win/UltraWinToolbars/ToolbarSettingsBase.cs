// Stand-in for the absent part of the controls library: the base of the toolbar settings objects.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	[Serializable]
	public abstract class ToolbarSettingsBase : SettingsBase
	{
		internal ToolbarSettingsBase() : base(null)
		{
		}

		internal ToolbarSettingsBase(object owner) : base(owner)
		{
		}

		protected ToolbarSettingsBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
