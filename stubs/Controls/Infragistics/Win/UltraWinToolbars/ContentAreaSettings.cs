// Stand-in for the absent part of the controls library: the settings of the menus in a backstage content area.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The menu settings that the menus shown in a backstage content area start from.</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ContentAreaSettings : MenuSettings
	{
		internal ContentAreaSettings(ContentArea contentArea)
			: base(contentArea)
		{
		}

		protected ContentAreaSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
