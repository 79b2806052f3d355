// Stand-in for the absent part of the controls library: access to the system-theme drawing of each kind of part.
namespace Infragistics.Win
{
	/// <summary>The system-theme drawing of each kind of part; the stand-in draws no theme.</summary>
	public static class XPThemes
	{
		private static readonly ThemedStatusBar statusBar = new ThemedStatusBar();
		private static readonly ThemedWindow window = new ThemedWindow();
		private static readonly ThemedExplorer explorer = new ThemedExplorer();
		private static readonly ThemedTreeView treeView = new ThemedTreeView();

		/// <summary>Raised when the system theme changes (the stand-in draws no theme, so it is not raised).</summary>
		public static event System.EventHandler ThemeChanged;

		/// <summary>Whether the system supports themes (no: the stand-in draws every part plainly).</summary>
		public static bool ThemesSupported
		{
			get { return false; }
		}

		/// <summary>Whether a system theme is active (no).</summary>
		public static bool IsThemeActive
		{
			get { return false; }
		}

		/// <summary>Whether the application's controls are themed (no).</summary>
		public static bool AppControlsThemeThemed
		{
			get { return false; }
		}

		public static ThemedExplorer Explorer
		{
			get { return explorer; }
		}

		public static ThemedTreeView TreeView
		{
			get { return treeView; }
		}

		public static ThemedStatusBar StatusBar
		{
			get { return statusBar; }
		}

		public static ThemedWindow Window
		{
			get { return window; }
		}
	}
}
