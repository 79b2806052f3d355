// Stand-in for the absent part of the controls library: the application-wide mouse hook.
namespace Infragistics.Win
{
	/// <summary>
	/// Sets and releases the application-wide mouse hook that closes drop-downs on a click
	/// elsewhere. The stand-in sets no system hook (none exists under mono), so both calls do nothing.
	/// </summary>
	public class MouseHookManager
	{
		/// <summary>Sets the hook (may be called while it is set).</summary>
		public void SetHook()
		{
		}

		/// <summary>Releases the hook.</summary>
		public void ReleaseHook()
		{
		}
	}
}
