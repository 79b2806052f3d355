// Stand-in for the absent part of the controls library: the tree's helpers that only the absent part uses (settings, drag manager, data-source descriptors, key messages).
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The tree's nodes kept in the application's user settings, by settings key.</summary>
	internal class UltraTreeApplicationSettings : System.Configuration.ApplicationSettingsBase
	{
		public UltraTreeApplicationSettings(string settingsKey) : base(settingsKey)
		{
		}

		[System.Configuration.UserScopedSetting]
		public byte[] BinaryData
		{
			get { return (byte[])this["BinaryData"]; }
			set { this["BinaryData"] = value; }
		}
	}

	/// <summary>Drags column layout items of the tree (the stand-in drags none).</summary>
	internal class UltraTreeGridBagLayoutDragManager
	{
	}

	/// <summary>The property descriptors of the tree's data source (the stand-in binds none).</summary>
	internal class PropertyDescriptorManager
	{
	}

	/// <summary>The descriptors of a bound node's data (the stand-in binds none).</summary>
	internal class PropertyDescriptorInfo
	{
		internal bool HasChapteredColumns
		{
			get { return false; }
		}
	}

	/// <summary>The kind of the last key message the tree processed.</summary>
	internal enum KeyMessageType
	{
		None,
		KeyDown,
		KeyPress,
	}
}
