// Stand-in for the absent part of the controls library: the missing half of the explorer bar (animation kinds, settings persistence, designer flags).
using System;
using System.Configuration;
using System.IO;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public partial class UltraExplorerBar
	{
		private bool designerChangeNotificationsDisabled;

		/// <summary>The kinds of animation the explorer bar runs when a group expands, collapses or is selected.</summary>
		internal enum AnimationTypes
		{
			None,
			ExplorerBarExpand,
			ExplorerBarCollapse,
			ListbarSlideUp,
			ListbarSlideDown,
		}

		/// <summary>Whether changes are kept from the designer (while groups and items are moved by a drag).</summary>
		internal bool DesignerChangeNotificationsDisabled
		{
			get { return this.designerChangeNotificationsDisabled; }
			set { this.designerChangeNotificationsDisabled = value; }
		}

		/// <summary>Sets the navigation pane's expanded state without going through the expansion manager (which calls this).</summary>
		internal void InternalSetNavigationPaneExpandedState(NavigationPaneExpandedState state)
		{
			this.navigationPaneExpandedState = state;
		}

		/// <summary>Whether the operating system's themes are used (the stand-in draws plainly: never).</summary>
		internal bool UseOsThemesResolved
		{
			get { return false; }
		}

		/// <summary>Saves the layout into the application settings under <see cref="SettingsKey"/>, in the SaveSettingsFormat.</summary>
		public void SaveComponentSettings()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				if (this.saveSettingsFormat == SaveSettingsFormat.Xml)
				{
					this.SaveAsXml(stream);
					stream.Position = 0;
					this.Settings.XmlData = new StreamReader(stream).ReadToEnd();
				}
				else
				{
					this.SaveAsBinary(stream);
					this.Settings.BinaryData = stream.ToArray();
				}
			}
			this.Settings.Save();
		}

		/// <summary>The explorer bar's layout kept in the application's user settings, by settings key.</summary>
		internal class UltraExplorerBarApplicationSettings : ApplicationSettingsBase
		{
			/// <remarks>The settings are kept by key only: mono's ApplicationSettingsBase fails on an owner that has no site.</remarks>
			public UltraExplorerBarApplicationSettings(UltraExplorerBar explorerBar, string settingsKey) : base(settingsKey)
			{
			}

			[UserScopedSetting]
			public byte[] BinaryData
			{
				get { return (byte[])this["BinaryData"]; }
				set { this["BinaryData"] = value; }
			}

			[UserScopedSetting]
			public string XmlData
			{
				get { return (string)this["XmlData"]; }
				set { this["XmlData"] = value; }
			}
		}

		/// <summary>Calls <see cref="EnsureActiveControlInViewAsync"/> later, on the control's thread.</summary>
		private delegate void EnsureActiveControlInViewHandler(bool fullyInView);
	}
}
