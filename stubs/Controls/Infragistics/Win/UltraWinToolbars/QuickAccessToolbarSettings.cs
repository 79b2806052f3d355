// Stand-in for the absent part of the controls library: the settings of the quick access toolbar.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The settings of the quick access toolbar.</summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class QuickAccessToolbarSettings : ToolbarSettingsBase, ISerializable
	{
		/// <summary>The areas the toolbar shows in, each with an appearance.</summary>
		internal enum AppearanceIds
		{
			TopArea,
			BottomArea,
		}

		internal QuickAccessToolbarSettings(QuickAccessToolbar owner)
			: base(owner)
		{
		}

		protected QuickAccessToolbarSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Merges the appearance kept for an area. The stand-in keeps none (nothing sets them), so
		/// the ribbon's defaults apply.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		internal void MergeAppearance(AppearanceIds appearanceId, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}
	}
}
