// Stand-in for the absent part of the controls library: access to the system-theme drawing of each kind of part.
namespace Infragistics.Win
{
	/// <summary>The system-theme drawing of each kind of part; the stand-in draws no theme.</summary>
	public static class XPThemes
	{
		private static readonly ThemedStatusBar statusBar = new ThemedStatusBar();
		private static readonly ThemedWindow window = new ThemedWindow();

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
